/*
 * Base for a player balance display; subclasses supply the balance, currency, offset storage and
 * an outer block flag. OnBalanceChanged always records the latest balance in _balance. It advances
 * _balanceDisplayed only while text updates are not blocked. That gap lets AnimCounterBalance
 * count from the old shown value to the new one, then lift the local block and report the balance.
 * AnimateBalanceOffsetReset runs on its own path and drives one BalanceOffsetStorage entry from
 * its current value down to zero.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.GameComponents.BalanceOffsetLogic;
using SolreTec.Common.Tools;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Players
{
    public abstract class PlayerBalance : Binder
    {
        [SerializeField] protected TextMPCacheSetter _tBalance;

        [SerializeField] protected TextAnimCounterMP _tBalanceAnim;

        [SerializeField] protected AxAnim _animBalanceBack;

        protected abstract string Currency { get; }

        protected abstract long Balance { get; }

        protected abstract BalanceOffsetStorage BalanceOffsetStorage { get; }

        protected abstract bool OuterBalanceBalanceBlock { get; }

        /// <summary>
        /// Text updates are blocked if either the subclass or a local animation asks for it.
        /// </summary>
        private bool BalanceUpdateBlock => OuterBalanceBalanceBlock || _localBalanceUpdateBlock;

        /// <summary>
        /// Offset-reset paths that are still running; each removes itself when it finishes
        /// normally.
        /// </summary>
        protected List<CPath> _balanceAddAnimations = new List<CPath>(4);

        protected PlayerBalance()
        {
            // Registered in the constructor so UnBind runs when the object is destroyed.
            AddDestroy(DestroyThis);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();

            // Reformats on the global "OnFormatRefresh" event and once immediately.
            AutoBind("OnFormatRefresh", OnBalanceChanged);
            OnBalanceChanged();
        }

        private void DestroyThis()
        {
            UnBind();
        }

        protected void OnBalanceChanged()
        {
            var balance = Balance;
            // Worked case: 100 is shown, the balance becomes 250 while blocked, so _balance is 250
            // and _balanceDisplayed stays 100 for the later count-up.
            _balance = balance;

            if (!_tBalance.BlockSetText)
            {
                _balanceDisplayed = balance;
                SendStatsChangeBalance(balance);
            }

            // Negative balances are shown as 0, and a balance of 0 or less is drawn at 0.8 alpha.
            _tBalance.SetText(GameUtils.GetFormattedValueString(Math.Max(0, balance), Currency));
            _tBalance.SetColor(balance > 0 ? Color.white : StaticUtils.SetA(Color.white, 0.8f));
        }

        protected void OnBalanceUpdateBlock()
        {
            // Must run after either block flag changes; subclasses changing the outer flag need to
            // call it.
            _tBalance.BlockSetText = BalanceUpdateBlock;
        }

        public void SetLocalBalanceBlock(bool block)
        {
            _localBalanceUpdateBlock = block;
            OnBalanceUpdateBlock();
        }

        private long _balance;
        private long _balanceDisplayed;
        private bool _localBalanceUpdateBlock;

        public void AnimCounterBalance(float timeTextAnim)
        {
            if (_animBalanceBack != null)
            {
                _animBalanceBack.Play();
            }

            // The counter starts from the last value actually shown and runs to _balance, clamped
            // to at least 0.
            _tBalanceAnim.SetHardText(_balanceDisplayed);
            _tBalanceAnim.SetTextAnim(timeTextAnim, Math.Max(0, _balance), Currency, 0);

            _tBalanceAnim.ColorAnim(timeTextAnim);
            // The scale animation splits the time 20%/20%/60%; for 0.5 s that is 0.1, 0.1 and 0.3
            // s, with 1.1 as the scale argument.
            _tBalanceAnim.ScaleAnim(timeTextAnim * 0.2f, timeTextAnim * 0.2f, timeTextAnim * 0.6f, 1.1f);

            // Drops any earlier pending finish step so that only the latest count-up completes and
            // unblocks.
            Path.StopPath();

            Path.Wait(timeTextAnim).Action(() =>
            {
                // Once the count is done the shown value counts as caught up, and unblocking lets
                // later OnBalanceChanged calls set the text directly.
                _balanceDisplayed = _balance;
                SetLocalBalanceBlock(false);

                SendStatsChangeBalance(_balance);
            });
        }

        public void AnimCounterWithDelay(float delay, float time)
        {
            // Blocks at once so balance changes during the delay do not overwrite the text before
            // the count-up starts.
            SetLocalBalanceBlock(true);
            Path.StopPath();
            Path.Wait(delay).Action(() => { AnimCounterBalance(time); });
        }

        public void OnBalanceUpAnim()
        {
            var timeTextAnim = 0.5f;
            SetLocalBalanceBlock(true);
            AnimCounterBalance(timeTextAnim);
        }

        public void AnimateBalanceOffsetReset(int balanceOffsetType, int place, float timeTextAnim, float delay = 0)
        {
            // Nothing to animate when the offset is already zero.
            var startBalanceOffset = BalanceOffsetStorage.GetBalanceOffset(balanceOffsetType, place);
            if (startBalanceOffset == 0)
            {
                return;
            }

            // A separate path per call lets resets for different types or places run together
            // without stopping each other or the shared Path.
            var animatePath = CreateNewPath();
            _balanceAddAnimations.Add(animatePath);

            if (delay > 0)
            {
                animatePath.Wait(delay);
            }

            animatePath.Action(() =>
                {
                    if (_animBalanceBack != null)
                    {
                        _animBalanceBack.Play();
                    }

                    _tBalanceAnim.ColorAnim(timeTextAnim);
                    _tBalanceAnim.ScaleAnim(timeTextAnim * 0.2f, timeTextAnim * 0.2f, timeTextAnim * 0.6f, 1.1f);

                    // Re-read after the optional delay, because the offset may have changed while
                    // waiting.
                    startBalanceOffset = BalanceOffsetStorage.GetBalanceOffset(balanceOffsetType, place);
                })
                .EasingLinear(timeTextAnim, 1, 0, f =>
                {
                    // The factor goes from 1 to 0; with a start of 1000, f = 0.5 stores 500, and
                    // the cast truncates fractions.
                    BalanceOffsetStorage.SetBalanceOffset(balanceOffsetType, (long) (f * startBalanceOffset),
                        place);
                })
                .Action(() =>
                {
                    BalanceOffsetStorage.SetBalanceOffset(balanceOffsetType, 0, place);
                    _balanceAddAnimations.Remove(animatePath);
                })
                .Stop(() =>
                {
                    BalanceOffsetStorage.SetBalanceOffset(balanceOffsetType, 0, place);
                });
        }

        protected virtual void SendStatsChangeBalance(long newBalance)
        {
        }

        protected virtual void Bind()
        {
        }

        protected virtual void UnBind()
        {
        }

        private void StopAllBalanceAnimations()
        {
            _tBalanceAnim.StopAllAnimations();
            // Stops every tracked path, then empties the list.
            foreach (var path in _balanceAddAnimations)
            {
                path.StopPath();
            }

            _balanceAddAnimations.Clear();
        }
    }
}
