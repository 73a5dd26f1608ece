/*
 * Shows the jackpots stored in the model under "Jackpots" as a bar of pooled items. When that list
 * is missing or empty, it hides the whole panel and mirrors visibility into the
 * "JackpotPanelActive" flag. UpdateList sorts the data, may move global jackpots to the middle,
 * and passes the result to the base list refresh. OnGameEvent marks the winning item, plays sounds
 * and stamps a lock time, so refreshes in the next five seconds are skipped. While the bar is
 * enabled, a coroutine plays the items' glow animations as a wave that runs forward and then back.
 */
using System;
using System.Collections;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Lists;

using SolreTec.Common;
using SolreTec.Common.Internal.Middleware;

using ZalmeNo.Internal.Proto;
using Stellar = ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.GameComponents.Jp {
	
	public class JackpotBar : ItemsListPoolReactive<JackpotItem, Stellar.PEventJackpot> {

		/// <summary>
		/// Item count at which the center spacer is hidden; with fewer items the spacer stays
		/// visible.
		/// </summary>
		[SerializeField] private int _itemsForDisableCenter = 6;
		[SerializeField] private RectTransform _emptySpaceForCenter;
		[SerializeField] private float _glowDelay = 0.3f;
		[SerializeField] private float _glowBetweenWaveBack = 0.3f;
		[SerializeField] private float _glowPause = 1.0f;
		[SerializeField] private bool _setGlobalToCenter = true;
		[SerializeField] private bool _blockUpdateOnWin = true;

		/// <summary>
		/// Дата последнего успешного выигрыша - блокировка любого обновления из сервера, чтобы избежать неподходящего визуала вокруг.
		/// </summary>
		private DateTime _lockTime = DateTime.Now;

		protected override string Field {
			get { return "Jackpots"; }
		}

		public JackpotBar () {
			AddEnable(OnEnableThis);
			AddDisable(OnDisableThis);
		}

		protected override void StartThis() {
			base.StartThis();
			// Moves the lock time ten seconds into the past so the five-second win lock does not
			// block the first list updates.
			_lockTime = DateTime.Now.Subtract(TimeSpan.FromSeconds(10));

			AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
		}

		private void OnEnableThis() {
			StartCoroutine(AnimGlow());
		}

		private void OnDisableThis() {
			StopAllCoroutines();
		}

		protected override void UpdateList() {
			var dataList = Model.Get<System.Collections.Generic.List<Stellar.PEventJackpot>>(Field);

			if (dataList == null || dataList.Count == 0) {
				Hide();
				return;
			}

			// OrderBy is stable, so when Order values tie, the JackpotId order from this first
			// sort is kept.
			dataList = dataList.OrderBy(jp => jp.JackpotId).ToList();

			// Order is used only when at least one jackpot sets it; when all are zero the id order
			// stands.
			if (dataList.Any(j => j.Order != 0)) {
				dataList = dataList.OrderBy(jp => jp.Order).ToList();
			}

			if (_setGlobalToCenter) {
				var globalJps = dataList.Where(j => j.JpType == Stellar.PEventJackpotType.Global).ToList();
				dataList = dataList.Where(j => j.JpType != Stellar.PEventJackpotType.Global).ToList();

				// Global jackpots are inserted in the middle of the others, keeping their own
				// relative order: with five non-global items they start at index 2.
				var globalIndex = dataList.Count/2;
				for (var i = 0; i < globalJps.Count; i++) {
					dataList.Insert(globalIndex + i, globalJps[i]);
				}
			}

			// Within five seconds of a win the panel may still be shown, but the data refresh is
			// skipped so the winning item keeps its win visual.
			var lock_ = DateTime.Now - _lockTime < TimeSpan.FromSeconds(5.0);
			var wasShow = GetListUI.Any(i => i.gameObject.activeSelf);
			if (wasShow) Show();
			if (_blockUpdateOnWin && lock_) return;

			var hasMinBet = dataList.Any(i => i.MinBet != 0UL);
			Model.Set("MinBetPanelActive", hasMinBet);

			RefreshList(dataList);

			if (_emptySpaceForCenter != null) {
				// A large sibling index puts the spacer after the list items.
				_emptySpaceForCenter.SetSiblingIndex(999);
				_emptySpaceForCenter.gameObject.SetActive(dataList.Count < _itemsForDisableCenter);
			}
		}

		public void Hide() {
			Model.Set("JackpotPanelActive", false);
			gameObject.SetActive(false);
		}

		public void Show() {
			Model.Set("JackpotPanelActive", true);
			gameObject.SetActive(true);
		}

		protected virtual void OnGameEvent(MwGameEvent ev) {
			if (!gameObject.activeInHierarchy) return;
			if (ev.Type != Common.GameComponents.GameEvent.EGameEventType.Jackpot && ev.Type != Common.GameComponents.GameEvent.EGameEventType.GlobalJackpot) return;
			
			// The event's AdditionalId is matched against each item's JackpotId.
			var jpItem = GetListUI.Find(i => (long)i.JackpotId == ev.AdditionalId);
			if (jpItem == null) {
				Log.Error($"Jackpot with index {ev.AdditionalId} not found");
				return;
			}

			_lockTime = DateTime.Now;

			// Stopping the jp sound before playing it restarts the sound when wins arrive close
			// together.
			Settings.Invoke("OnSoundManagerStop", "jp");
			Settings.Invoke("OnSoundManagerPlay", "jp");

			jpItem.SetWin(ev.Amount, ev.AdditionalId);
			if (ev.Type == Common.GameComponents.GameEvent.EGameEventType.GlobalJackpot) {
				Settings.Invoke("OnSoundManagerPlay", "jackpot_global");
				Model.EventManager.Invoke("OnJackpotStarNeedFly", jpItem.transform.position, ev, ev.ShopName, ev.ClientId, ev.Amount);
			}
		}

		private IEnumerator AnimGlow() {
			while (true) {
				for (var i = 0; i < GetListUI.Count; i++) {
					if (GetListUI[i].GameObject.activeSelf) {
						if (GetListUI[i].GlowAnim != null) GetListUI[i].GlowAnim.Play();
						yield return new WaitForSeconds(_glowDelay);
					}
				}

				yield return new WaitForSeconds(_glowBetweenWaveBack);

				// The backward pass runs only with two or more active items, so a single item does
				// not glow twice in a row.
				if (GetListUI.Count(obj => obj.GameObject.activeSelf) > 1) {
					for (int i = GetListUI.Count - 1; i >= 0; i--) {
						if (GetListUI[i].GameObject.activeSelf) {
							if (GetListUI[i].GlowAnim != null) GetListUI[i].GlowAnim.Play();
							yield return new WaitForSeconds(_glowDelay);
						}
					}
				}
				
				// The delay after each glow applies only to active items, so hidden items add no
				// gap to the wave.
				yield return new WaitForSeconds(_glowPause);
			}
		}
	
	}

}
