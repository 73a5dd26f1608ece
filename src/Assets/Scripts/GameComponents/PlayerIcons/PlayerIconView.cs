/*
 * Displays one player icon. SetData applies the client-type skin, calls a place-index hook and
 * fills the reward text. ShowIcon then runs a timed path: it fades the icon in, optionally plays
 * the reward plate animation, holds, fades out and finally calls the supplied callback. SetData
 * has to run before ShowIcon, because the hold time and the reward animation read the stored data.
 */
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.GameComponents.Skin;
using UnityEngine;

using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.Utils;
using SmartFormat;
using TMPro;

namespace SolreTec.GameComponents.PlayerIcons {
	public class PlayerIconViewBase : MonoBehaviourPath {

		/// <summary>
		/// Wins at or above this amount use the longer _waitAfterBigWinTime hold instead of
		/// _waitAfterWinTime.
		/// </summary>
		[SerializeField] protected long      _bigWinMinSum  = 10000L;
		[SerializeField] protected Vector3 _startScale = Vector3.one;

		[Header("Icon Timers")]
		[SerializeField] protected float _showIconTime       = 0.1f;
		[SerializeField] protected float _waitAfterShowTime  = 0.2f;
		[SerializeField] protected float _waitAfterWinTime   = 1.75f;
		[SerializeField] protected float _waitAfterBigWinTime = 4.0f;
		[SerializeField] protected float _hideIconTime       = 0.1f;
		[SerializeField] protected float _waitAfterHideTime  = 0.3f;

		[SerializeField] protected CanvasGroup _iconCanvas;
		[SerializeField] protected ImageClientTypeSkinned _iconImage;

		[SerializeField, Space] protected GameObject _rewardPlate;
		[SerializeField] protected AxAnim      _rewardPlateAnim;
		[SerializeField] protected TMP_Text    _rewardText;

		protected MwIconPlaceData _lastData;

		public void SetData(MwIconPlaceData placeData) {
			_lastData = placeData;
			_iconImage.SetClientType(_lastData.ClientType);
			SetIndex(_lastData.Place);

			if (_lastData.Win > 0) {
				_rewardPlate.SetActive(true);
				if (string.IsNullOrEmpty(_lastData.Format)) {
					// Without a format the win is shown in hundredths with two decimals: 1250
					// becomes +12.50.
					_rewardText.text = $"+{_lastData.Win / 100.0:F2}";
				} else {
					_rewardText.text = "+" + Smart.Format(_lastData.Format, string.IsNullOrEmpty(_lastData.Currency) ? new TextFormatValueCur(_lastData.Win, "") : new TextFormatValueCur(_lastData.Win, _lastData.Currency));
				}
			} else {
				_rewardPlate.SetActive(false);
			}

		}

		/// <summary>
		/// Empty hook that subclasses can override to react to the place index.
		/// </summary>
		protected virtual void SetIndex(int index) {
			
		}

		public virtual void  ResetGraphic() {
			Path.StopPath();
			_iconCanvas.alpha = 0f;
			_rewardPlateAnim.Stop();
		}

		public virtual void ShowIcon(System.Action onHideAction = null) {
			// Stopping the path first cancels any sequence still running on a reused icon.
			Path.StopPath();
			_rewardPlateAnim.Stop();
			transform.localScale = _startScale;

			Path.EasingLinear(_showIconTime, 0f, 1f, progress => {
				_iconCanvas.alpha = progress;
			}).Wait(_waitAfterShowTime);

			if (_lastData.Win > 0) {
				Path.Action(() => _rewardPlateAnim.Play());
			}

			if (_lastData.Win >= _bigWinMinSum) {
				Path.Wait(_waitAfterBigWinTime);
			} else {
				Path.Wait(_waitAfterWinTime);
			}

			// The callback fires only after the fade-out and the final wait, so the caller can
			// return the icon to a pool once it is invisible.
			Path.EasingLinear(_hideIconTime, 1f, 0f, progress => _iconCanvas.alpha = progress).Wait(_waitAfterHideTime).Action(() => onHideAction?.Invoke());
		}
		
	}

}
