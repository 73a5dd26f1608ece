/*
 * Drives the piggy bank graphic through a round. Each hit adds crack progress, which sets the
 * softness ranges of three soft masks. A hit also plays a random hit clip, spawns pooled puff
 * particles and can restart a delayed heal back to zero. A break event runs one Path sequence: it
 * eases the cracks to full, fades in a light, swaps to the broken image with particle bursts, then
 * holds. A round reset defers itself through _isShowingBreak until that sequence ends, then
 * restores the whole piggy. Game state and the heal flag arrive by events and are cached in fields
 * that gate TakeHit.
 */
using System.Collections.Generic;
using Coffee.UISoftMask;
using Coffee.UISoftMaskInternal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Utils;
using SolreTec.ObjectPool;
using SolreTec.Piggy.Tools;
using SolreTec.Piggy.Tools.Anims;
using UnityEngine;
using UnityEngine.UI;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Utils;
using Random = UnityEngine.Random;

namespace SolreTec.Piggy.Views.PiggyBank
{
	public class PiggyBankView : Binder
	{
		public RectTransform ParticlesSpawnArea => _puffParticlesParent;
		
		[SerializeField] Image _mainPiggyImage;
		[SerializeField] Image _brokenPiggyImage;
		[SerializeField] ParticleSystem[] _piggyBlowParticles;

		[Space]
		[SerializeField] SoftMask _softMaskCracks;
		[SerializeField] SoftMask _softMaskCracksLight;
		[SerializeField] SoftMask _softMaskLightBeams;
		
		/// <summary>
		/// Serialized so it can be set in the inspector; writing the field directly skips the clamp
		/// and the mask refresh done by CracksProgress.
		/// </summary>
		[SerializeField, Range(0, 1)] float _cracksProgress;

		[Space]
		[SerializeField] RectTransform _hitScaleContainer;
		[SerializeField] AxUnityAnimator _piggyAnimator;
		[SerializeField] Image _breakPiggyLight;

		[Space]
		[SerializeField] ParticleSystemPathAdapter _puffParticlePrefab;
		[SerializeField] RectTransform _puffParticlesParent;

		[Space]
		[SerializeField] PiggyHolesListView _crackHoles;

		const float CRACK_HEAL_DELAY = 3f;
		const float CRACK_HEAL_TIME = 10f;
		
		/// <summary>
		/// Each hit adds this to CracksProgress, so 50 hits take it from 0 to 1, where the clamp
		/// stops it.
		/// </summary>
		const float HIT_DAMAGE = 0.02f;
		
		const float SHOW_PIGGY_BLOWN_MIN_TIME = 3f;
		
		/// <summary>
		/// Puffs currently rented from the pool; each puff's stop callback in ShowPuff removes its
		/// entry.
		/// </summary>
		private List<ParticleSystemPathAdapter> _puffParticlesList = new List<ParticleSystemPathAdapter>();
		
		/// <summary>
		/// When false, hits never start the heal countdown.
		/// </summary>
		private bool _needHealPiggy = false;

		private MwGameState _state;
		/// <summary>
		/// Set from the start of ShowBreakPiggy until its final hold ends;
		/// ResetProgressOnStartRound defers itself while this is true.
		/// </summary>
		private bool _isShowingBreak;

		private GameObjectPool<ParticleSystemPathAdapter> _puffParticlesPool;
		/// <summary>
		/// Paths of live puffs, kept so ClearAllPuffs can stop them.
		/// </summary>
		private List<CPath> _puffPathList = new List<CPath>();

		const float PUFF_HOLE_X_POS_MIN_DELTA = -12f;
		const float PUFF_HOLE_X_POS_MAX_DELTA = 12f;
		const float PUFF_HOLE_Y_POS_MIN_DELTA = -12f;
		const float PUFF_HOLE_Y_POS_MAX_DELTA = 12f;

		public float CracksProgress
		{
			get => _cracksProgress;
			set
			{
				_cracksProgress = Mathf.Clamp01(value);
				UpdateCracksState();
			}
		}

		public PiggyBankView()
		{
			AddAwake(AwakeThis);
			AddOne(SetupGraphics, 0.1f);
			AddDestroy(DestroyThis);
		}

		void AwakeThis()
		{
			_puffParticlesPool = new GameObjectPool<ParticleSystemPathAdapter>(_puffParticlePrefab, _puffParticlesParent);
			_puffParticlesPool.PreloadAsync(6, 6);
		}

		void SetupGraphics()
		{
			_piggyAnimator.Play(_animations[IDLE]);

			_mainPiggyImage.gameObject.SetActive(true);
			_brokenPiggyImage.gameObject.SetActive(false);
			_breakPiggyLight.gameObject.SetActive(false);
		}

		protected override void BindOnStart()
		{
			base.BindOnStart();
			
			AutoBind<Vector3, bool>("PiggyHit", TakeHit);
			AutoBind("OnResetPiggyState", ResetProgressOnStartRound);
			AutoBind("OnShowPiggyBreak", ShowBreakPiggy);
			
			// Also reads the current global heal flag, defaulting to true, so the view is in sync
			// before the next change event; this binding is removed by hand in DestroyThis.
			GlobalModel.EventManager.Bind<bool>("OnHealPiggyChanged", OnHealPiggyChanged);
			OnHealPiggyChanged(GlobalModel.Get<bool>("OnHealPiggyChanged", true));
			
			AutoBind<MwGameState>("OnStateChanged", OnStateChanged);
			// Pulls the current state so TakeHit is gated correctly before the first state change
			// arrives.
			OnStateChanged(Model.Get<MwGameState>("State", null));
		}

		void OnHealPiggyChanged(bool needHealPiggy)
		{
			_needHealPiggy = needHealPiggy;
		}

		private void OnStateChanged(MwGameState newState)
		{
			_state = newState;
		}

		void ResetProgressOnStartRound()
		{
			// While the break sequence runs, append to Path a step that clears the flag and calls
			// this method again, so the reset runs after the queued break steps instead of cutting
			// them short.
			if (_isShowingBreak)
			{
				Path.Action(()=>_isShowingBreak = false).Action(ResetProgressOnStartRound);
				return;
			}
			
			// Cancels any heal easing before zeroing cracks; otherwise it would keep writing
			// CracksProgress.
			Path.StopPath();

			CracksProgress = 0f;

			// An active whole image means no blow-up happened, so values reset without animation.
			// Otherwise the broken piggy hides, the images swap inside the animator path, and the
			// new piggy falls in and idles.
			if (_mainPiggyImage.gameObject.activeSelf)
			{
				ResetPiggyValues();
			}
			else
			{
				_piggyAnimator.ResetThis();
				_piggyAnimator
					.Play(_animations[HIDE])
					.InsertActionToPath(ResetPiggyValues)
					.PlaySequence(_animations[FALL_NEW], _animations[IDLE]);
			}
		}

		void ResetPiggyValues()
		{
			Path.StopPath();
			
			foreach (var particle in _piggyBlowParticles)
			{
				particle.gameObject.SetActive(false);
			}

			_mainPiggyImage.gameObject.SetActive(true);
			_brokenPiggyImage.gameObject.SetActive(false);
			_breakPiggyLight.gameObject.SetActive(false);
		}
		
		void ShowHitScale()
		{
			// If a hit clip is already playing, only mark that another is wanted. The action
			// inserted into that sequence replays once, so several hits during one clip collapse
			// into one extra replay.
			if (_piggyAnimator.IsPathPlaying)
			{
				var hash = _piggyAnimator.CurrentAnimationHash;
				if (hash == _animations[HIT_1].AnimationHash ||
				    hash == _animations[HIT_2].AnimationHash ||
				    hash == _animations[HIT_3].AnimationHash)
				{
					_needAnotherHitEffect = true;
					return;
				}
			}
			
			// Random.Range with ints excludes the upper bound, so 0, 1 and 2 pick each hit clip
			// with equal odds.
			var hitAnimation = Random.Range(0, 3) switch
			{
				0 => _animations[HIT_1],
				1 => _animations[HIT_2],
				_ => _animations[HIT_3]
			};
			
			_needAnotherHitEffect = false;

			_piggyAnimator.PlaySequence(hitAnimation, _animations[IDLE])
				.InsertActionToPath(() =>
				{
					if (_needAnotherHitEffect)
					{
						ShowHitScale();
					}
				});
		}

		/// <summary>
		/// Clip data keyed by state name; the BLOW_UP entry's Duration also sets the length of the
		/// crack easing in ShowBreakPiggy.
		/// </summary>
		private static readonly Dictionary<string, AnimationStateData> _animations = new Dictionary<string, AnimationStateData>
		{
			{ IDLE,     new AnimationStateData(IDLE, 0) },
			{ HIT_1,    new AnimationStateData(HIT_1, 0.2f) },
			{ HIT_2,    new AnimationStateData(HIT_2, 0.2f) },
			{ HIT_3,    new AnimationStateData(HIT_3, 0.2f) },
			{ BLOW_UP,  new AnimationStateData(BLOW_UP, 1.117f) },
			{ HIDE,  	new AnimationStateData(HIDE, 0.4f) },
			{ FALL_NEW, new AnimationStateData(FALL_NEW, 0.4f) },
		};

		private const string IDLE       = "idle";
		private const string HIT_1      = "hit_1";
		private const string HIT_2      = "hit_2";
		private const string HIT_3      = "hit_3";
		private const string BLOW_UP    = "blow_up";
		private const string HIDE    	= "hide";
		private const string FALL_NEW	= "fall_new";
		private bool _needAnotherHitEffect;
		
		/// <summary>
		/// Each mask gets a min and a max edge that fall from 1 toward 0 over a progress window,
		/// the min edge first. The windows are 0–0.3 then 0.3–0.6 for cracks, 0.25–0.55 then
		/// 0.55–0.85 for crack light, and 0.5–0.75 then 0.75–1 for beams. The factor 3.34 stretches
		/// a 0.3 window to about 1, so progress 0.15 gives val1 = 1 - 0.15*3.34 = 0.499 while val1b
		/// is still 1.
		/// </summary>
		void UpdateCracksState()
		{
			//////////////// start MainPiggy
			float val1  = 1f - Mathf.Clamp(_cracksProgress, 0f, 0.3f) * 3.34f;
			float val1b = 1f - Mathf.Clamp(_cracksProgress - 0.3f, 0f, 0.3f) * 3.34f;
			// Each mask is optional; a missing one is skipped.
			if (_softMaskCracks)
			{
				_softMaskCracks.softnessRange = new MinMax01(val1, val1b);
			}
			
			float val2 = 1f - Mathf.Clamp(_cracksProgress - 0.25f, 0f, 0.3f) * 3.34f;
			float val2b = 1f - Mathf.Clamp(_cracksProgress - 0.55f, 0f, 0.3f) * 3.34f;
			if (_softMaskCracksLight)
			{
				_softMaskCracksLight.softnessRange = new MinMax01(val2, val2b);
			}

			// Beams use a 0.25 window, so the factor is 4: at progress 0.875, val3 = 0 and val4 =
			// 1 - 0.125*4 = 0.5.
			float val3	= 1f - Mathf.Clamp(_cracksProgress - 0.5f, 0f, 0.25f)*4f;
			float val4 = 1f - Mathf.Clamp(_cracksProgress - 0.75f, 0f, 0.25f) * 4f;
			if (_softMaskLightBeams)
			{
				_softMaskLightBeams.softnessRange = new MinMax01(val3, val4);
			}
			/////////////////////// end MainPiggy
		}

		void TakeHit(Vector3 globalHammerPosition, bool withReward)
		{
			// A null state also fails this check, so hits before any state arrives are ignored.
			if (_state?.Status != ZalmeNo.Internal.Proto.Stellar.PEventGameState.Play)
			{
				return;
			}
			
			// Each hit restarts the countdown, so healing only begins after 3 s without hits.
			if (_needHealPiggy)
			{
				ResetHealTime();
			}

			CracksProgress += HIT_DAMAGE;
			ShowHitScale();
			ShowPuff(globalHammerPosition);

			// With a reward, a crack hole is shown and a second puff spawns at its world position.
			if(withReward)
				ShowPuff(_crackHoles.ShowCrackHole());
		}

		void ResetHealTime()
		{
			// Cancels any heal already waiting or running before queuing a new one.
			Path.StopPath();

			var waitPath = Path.Wait(CRACK_HEAL_DELAY);

			waitPath.Action(() =>
			{
				if (CracksProgress <= 0)
					return;

				float fromProgress = CracksProgress;
				// The duration scales with the start value, so the heal rate stays 0.1 per second:
				// healing from 0.4 takes 4 s.
				float maxTime = fromProgress * CRACK_HEAL_TIME;
				Path.EasingLinear(maxTime, fromProgress, 0, onStep: (progress) => CracksProgress = progress);
			});
		}

		public void ShowPuff(Vector3? holeGlobalPosition = null)
		{
			var newPuff = _puffParticlesPool.Rent();
			
			// A given world point is moved into the parent's local space and jittered by up to 12
			// units on x and y; with no point, the puff goes anywhere inside the parent rect.
			if (holeGlobalPosition.HasValue)
			{
				var localPosition = _puffParticlesParent.InverseTransformPoint(holeGlobalPosition.Value);
				var offsetX = Random.Range(PUFF_HOLE_X_POS_MIN_DELTA, PUFF_HOLE_X_POS_MAX_DELTA);
				var offsetY = Random.Range(PUFF_HOLE_Y_POS_MIN_DELTA, PUFF_HOLE_Y_POS_MAX_DELTA);
				newPuff.transform.localPosition = new Vector3(localPosition.x + offsetX, localPosition.y + offsetY, localPosition.z);
			}
			else
			{
				newPuff.transform.localPosition = _puffParticlesParent.GetRandomInsidePoint();
			}
			
			_puffParticlesList.Add(newPuff);
			
			newPuff.ParticleSystem.Clear();
			newPuff.ParticleSystem.Play();

			// Declared before assignment so the stop callback can capture it and remove its own
			// path from the list.
			CPath puffPath = null;

			// When the puff finishes, it is stopped, cleared, returned to the pool and dropped
			// from both tracking lists.
			puffPath = newPuff.PlayAndSetOnStop(() =>
			{
				newPuff.ParticleSystem.Stop();
				newPuff.ParticleSystem.Clear();
				_puffParticlesPool.Return(newPuff);
				_puffParticlesList.Remove(newPuff);
				_puffPathList.Remove(puffPath);
			});
				
			_puffPathList.Add(puffPath);
		}

		const float WAIT_BEFORE_BREAK_SHOW = 0.7f;
		const int PUFFS_ON_BREAK_COUNT = 6;
		
		void ClearAllPuffs()
		{
			// Iterates backwards so indices stay valid if stopping a path removes its entry
			// through the ShowPuff callback.
			for (int i = _puffPathList.Count - 1; i >= 0; i--)
			{
				_puffPathList[i].StopPath();
			}
			_puffPathList.Clear();
		}

		void ShowBreakPiggy()
		{
			// Cancels any heal so it cannot fight the crack easing.
			Path.StopPath();
			
			_mainPiggyImage.gameObject.SetActive(true);
			_brokenPiggyImage.gameObject.SetActive(false);

			// The light starts transparent and fades in during the easing below.
			_breakPiggyLight.color = _breakPiggyLight.color.SetA(0);
			_breakPiggyLight.gameObject.SetActive(true);

			float startCracksProgress = CracksProgress;
			_isShowingBreak = true;
			Path.Wait(WAIT_BEFORE_BREAK_SHOW)
				.Action(() =>
				{
					// Re-reads progress after the wait so the easing starts from the value current
					// at blow-up.
					startCracksProgress = CracksProgress;
					_piggyAnimator.Play(_animations[BLOW_UP]);
				})
				.EasingLinear(_animations[BLOW_UP].Duration, 0, 1, progress =>
				{
					CracksProgress = Mathf.Lerp(startCracksProgress, 1f, progress);

					// The light stays transparent for the first half of the easing and reaches
					// full alpha at its end: progress 0.75 gives alpha 0.5.
					var lightAlpha = Mathf.Clamp01((progress-0.5f)*2f);
					_breakPiggyLight.color = _breakPiggyLight.color.SetA(lightAlpha);
				})
				.Action(ShowBlowingUp)
				.Action(SendHideScoresEvent)
				.Wait(SHOW_PIGGY_BLOWN_MIN_TIME)
				.Action(()=>_isShowingBreak = false);
		}
		
		void ShowBlowingUp()
		{
			_piggyAnimator.Play(_animations[IDLE]);

			for (int i = 0; i < PUFFS_ON_BREAK_COUNT; i++)
			{
				ShowPuff();
			}

			// Bursts are stopped and cleared before the image swap and played after it, so each
			// starts from an empty system.
			foreach (var particle in _piggyBlowParticles)
			{
				particle.gameObject.SetActive(true);
				particle.Stop();
				particle.Clear();
			}

			_mainPiggyImage.gameObject.SetActive(false);
			_brokenPiggyImage.gameObject.SetActive(true);

			foreach (var particle in _piggyBlowParticles)
			{
				particle.Play();
			}

			_breakPiggyLight.gameObject.SetActive(false);
			// Zeroes cracks so the masks are reset for when the whole image returns.
			CracksProgress = 0;
		}

		void SendHideScoresEvent()
		{
			Model.EventManager.Invoke("HideAllScores");
		}
		
		/// <summary>
		/// Undoes the manual global binding made in BindOnStart.
		/// </summary>
		void DestroyThis()
		{
			GlobalModel.EventManager.UnBind<bool>("OnHealPiggyChanged", OnHealPiggyChanged);
		}
	}

}
