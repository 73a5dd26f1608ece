/*
 * Renders one entry of a pooled top-wins list: the formatted win value, how long ago the win
 * happened, and a visual style chosen by the entry's position in the list. SetData fills in the
 * texts and stores the data. It then switches to the style for that index, hides the previous
 * style's objects and tweens the panel width. While it exists, the plate reformats its stored
 * value when ValueFormat or Currency changes. EqualsItem lets the pool match plates to data.
 */
using System;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims.AnimCore;
using org.ElvoMex.Tools.Lists;
using SolreTec.Common.Internal.Middleware;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Plinko.Views.TopWins
{
    public class TopWinPlate : ASimplePoolableLinkedItem<MwPlinkoTopWinData>
    {
        /// <summary>
        /// Holds one inspector-configured style per list position. Show and Hide turn that style's
        /// extra objects on or off.
        /// </summary>
        [Serializable]
        private class TopWinPlateOptions
        {
            public Sprite BackgroundSprite;
            public Sprite BackgroundGlowSprite;
            public GameObject[] ShowObjects;
            public Color TimeTextColor;
            public float PanelWidth;

            public void Show()
            {
                foreach (GameObject obj in ShowObjects)
                {
                    obj.SetActive(true);
                }
            }

            public void Hide()
            {
                foreach (GameObject obj in ShowObjects)
                {
                    obj.SetActive(false);
                }
            }
        }

        [SerializeField]
        private Image _backgroundImage;

        [SerializeField]
        private Image _backgroundGlowImage;

        [SerializeField]
        private TMP_Text _winValueText;

        [SerializeField]
        private TMP_Text _winTimeText;

        [SerializeField]
        [Space]
        private TopWinPlateOptions[] _panelsOptions;

        [SerializeField]
        private AxAnim _glowAnim;

        [SerializeField]
        private float _changeSizeTime = 0.25f;

        public AxAnim GlowAnim => _glowAnim;

        private TopWinPlateOptions _currentOptions;

        private RectTransform _rectTransform;

        /// <summary>
        /// Casts the transform once and caches it. The result is null if the object has no
        /// RectTransform.
        /// </summary>
        private RectTransform RectTransform
        {
            get
            {
                if (!_rectTransform)
                {
                    _rectTransform = transform as RectTransform;
                }

                return _rectTransform;
            }
        }

        /// <summary>
        /// Binds the format listeners on start and unbinds the same handlers on destroy.
        /// </summary>
        public TopWinPlate()
        {
            AddStart(Bind);
            AddDestroy(UnBind);
        }

        private void Bind()
        {
            Model.EventManager.Bind(Constants.OnChanged("ValueFormat"), OnValueFormatChanged);
            Model.EventManager.Bind(Constants.OnChanged("Currency"), OnValueFormatChanged);
        }

        private void UnBind()
        {
            Model.EventManager.UnBind(Constants.OnChanged("ValueFormat"), OnValueFormatChanged);
            Model.EventManager.UnBind(Constants.OnChanged("Currency"), OnValueFormatChanged);
        }

        /// <summary>
        /// Format changes are ignored until SetData has stored some data.
        /// </summary>
        private void OnValueFormatChanged()
        {
            if (Data == null)
            {
                return;
            }

            UpdateValueText(Data.Value);
        }

        /// <summary>
        /// Null data leaves the plate unchanged. The style is picked from the list index, not from
        /// the data.
        /// </summary>
        public override void SetData(MwPlinkoTopWinData data, int index)
        {
            if (data == null)
            {
                return;
            }

            UpdateValueText(data.Value);

            UpdateWinTimeText(data.CreatedAt);

            Data = data;

            UpdatePlateOptions(index);
        }

        private void UpdateValueText(long value)
        {
            _winValueText.text = GameUtils.FormatValue(value);
        }

        private void UpdateWinTimeText(long timeCreated)
        {
            // The age is the current time minus the creation time, both in whole Unix seconds, and
            // only the largest non-zero unit is shown. For example, 90,000 s is 1 day 1 hour, so
            // the days text gets 1. An age of 3,700 s gives 1 hour, and 59 s gives the newly text.
            // A creation time in the future makes every component negative, so it also shows
            // newly.
            TimeSpan time = TimeSpan.FromSeconds(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - timeCreated);

            if (time.Days > 0)
            {
                _winTimeText.text = Text.Get("app.plinko.top_wins.time_ago.days", time.Days);
                return;
            }

            if (time.Hours > 0)
            {
                _winTimeText.text = Text.Get("app.plinko.top_wins.time_ago.hours", time.Hours);
                return;
            }

            if (time.Minutes > 0)
            {
                _winTimeText.text = Text.Get("app.plinko.top_wins.time_ago.minutes", time.Minutes);
                return;
            }

            _winTimeText.text = Text.Get("app.plinko.top_wins.time_ago.newly");
        }

        private void UpdatePlateOptions(int index)
        {
            // An index past the end reuses the last style, so with 3 styles, index 5 maps to 2.
            int clampIndex = index >= _panelsOptions.Length ? _panelsOptions.Length - 1 : index;

            TopWinPlateOptions newOptions = _panelsOptions[clampIndex];

            // Each index maps to the same array element, so a plate that stays at its style
            // returns here and does not restart its tween.
            if (_currentOptions != null && _currentOptions == newOptions)
            {
                return;
            }

            _currentOptions?.Hide();

            _currentOptions = newOptions;
            _currentOptions.Show();

            _backgroundImage.sprite = _currentOptions.BackgroundSprite;
            _backgroundGlowImage.sprite = _currentOptions.BackgroundGlowSprite;

            _winTimeText.color = _currentOptions.TimeTextColor;

            // The width is captured once, so every tick interpolates from the width at switch
            // time. For example, going from 200 to 300 reaches 250 at progress 0.5.
            Vector2 startSize = RectTransform.sizeDelta;

            // Stops the previous tween on Path before starting a new one, so only one tween drives
            // the width.
            Path.StopPath();

            EasingPath.EasingLinear(Path, _changeSizeTime, 0, 1, (progress) =>
            {
                RectTransform.sizeDelta = StaticUtils.SetX(startSize,
                        Mathf.Lerp(startSize.x, _currentOptions.PanelWidth, progress));
            });
        }

        /// <summary>
        /// Compares only the Guid, so an entry with the same Guid counts as the same item even if
        /// its value changed.
        /// </summary>
        public override bool EqualsItem(MwPlinkoTopWinData data)
        {
            return Data.Guid == data.Guid;
        }
    }
}
