/*
 * Plays the slot-machine strip in the player's top panel and keeps its free-spin counters current.
 * A SpinSlotsSet event queues one chain of steps on the shared Path. The chain flies a pooled
 * lightning particle from the hammer hit point to the panel, raises SlotsSpinStartShow, fades the
 * slots in, starts them one after another, waits, then stops them on the given results.
 * SpinSlotsHide restarts that Path with a fade-out. Free-spin count changes run on separate paths,
 * so that when the count grows a fast particle lands before the text updates. Both pools are
 * created in AwakeThis, so they exist only after Awake has run.
 */
using Coffee.UIExtensions;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Runtime.Scripts.Utils;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Common.Tools.Particles;
using SolreTec.ObjectPool;
using SolreTec.Piggy.Utils;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using TranslationText = org.ElvoMex.Core.Translation.Text;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    /// <summary>
    /// Представление для отображения слотов в верхней панели игрока.
    /// 
    /// ВАЖНО ДЛЯ ДИЗАЙНЕРА - АНИМАЦИИ:
    /// 
    /// 1. Появление панели:
    /// - Анимация альфой через Path.EasingLinear(canvasGroup.alpha, от 0 до 1) (0.25с)
    /// 
    /// 2. Полет снаряда от точки удара к панели:
    /// - Снаряд берется из объект пула и запускается в стартовой точке
    /// - Летание по траектории (Quadratic Bezier curve)
    /// - Возврат снаряда в объект пул
    /// </summary>
    public class PlayerPanelTopSlotsView : AIndexedBinder
    {
        /// <summary>
        /// Its alpha is set to 0 on Awake and is only raised by ShowSpin.
        /// </summary>
        [SerializeField] private CanvasGroup _slotsCanvasGroup;
        [Space]
        [SerializeField] private UIParticle _lightningParticlePrefab;
        [SerializeField] private RectTransform _particleEndPosTransform;
        [Space]
        [SerializeField] private UIParticle _lightningFastParticlePrefab;
        [SerializeField] private RectTransform _particleFastEndPosTransform;
        [Space]
        [SerializeField] private MovingSlotView[] _slots;
        [Space]
        [SerializeField] private Image _goldenCircleImage;
        [SerializeField] private TMP_Text _freeSpinTimesText;
        [SerializeField] private TMP_Text _freeSpinMultiplierText;

        private const float SHOW_SLOTS_TIME = 0.25f;
        private const float WAIT_BEFORE_START_SPIN_TIME = 0.15f;
        private const float START_SPIN_DELAY = 0.25f;
        private const float SPIN_SLOTS_TIME = 2.5f;
        private const float STOP_SPIN_DELAY = 0.25f;
        private const float WAIT_AFTER_SPIN_TIME = 0.8f;
        private const float HIDE_SLOTS_TIME = 0.25f;

        // Шаблонная траектория для снарядов
        private const float STAR_X_POS_MIN_DELTA = -105f;
        private const float STAR_X_POS_MAX_DELTA = -10f;
        private const float STAR_Y_POS_MIN_DELTA = -75f;
        private const float STAR_Y_POS_MAX_DELTA = 15f;
        /// <summary>
        /// The Bezier control point is the midpoint of start and end raised by this amount, which
        /// bends the flight upward.
        /// </summary>
        private const float CONTROL_POS_Y_DELTA = 250f;
        
        /// <summary>
        /// Delay before the fast particle appears and before the count text changes, giving the
        /// hammer hit time to land.
        /// </summary>
        private const float WAIT_HAMMER_HIT_TIME = 0.2f;
        
        private const string FREE_SPINS_LEFT_FORMAT = "app.piggy.player.free_left";
        
        private GameObjectPool<UIParticle> _lightningParticlesPool;
        private GameObjectPool<UIParticle> _lightningFastParticlesPool;
        /// <summary>
        /// Read from the model each time the fast particle is launched.
        /// </summary>
        private RectTransform _hitImpactTransform;
        private GlobalParticlesContainer _particlesContainer;

        private const float SHOW_PARTICLE_TIME = 0.5f;
        private const float FLY_PARTICLE_TIME = 0.9f;
        private const float WAIT_AFTER_PARTICLE_FLY_TIME = 0.7f;

        /// <summary>
        /// Starts at 0, so the first positive count received, including the one read in Bind, takes
        /// the immediate-update branch.
        /// </summary>
        private int _lastFreeSpinTimes;

        private const float SHOW_FAST_PARTICLE_TIME = 0.1f;
        private const float FLY_FAST_PARTICLE_TIME = 0.5f;
        private const float WAIT_AFTER_FAST_PARTICLE_FLY_TIME = 0.2f;

        public PlayerPanelTopSlotsView()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            _slotsCanvasGroup.alpha = 0f;

            // Includes inactive objects so the container is found even when it is disabled. Both
            // pools parent their particles to its RectTransform, and all particle positions are
            // computed in that container's local space.
            _particlesContainer = FindAnyObjectByType<GlobalParticlesContainer>(FindObjectsInactive.Include);
            _lightningParticlesPool = new GameObjectPool<UIParticle>( _lightningParticlePrefab, _particlesContainer.RectTransform);
            _lightningFastParticlesPool = new GameObjectPool<UIParticle>( _lightningFastParticlePrefab, _particlesContainer.RectTransform);
        }

        protected override void Bind()
        {
            // Привязываем обработчики событий для показа и смены очереди спинов. Управляется из контроллера
            Model.EventManager.Bind<int[]>(CommonUtils.Event(Index, "SpinSlotsSet"), ShowSpin);
            Model.EventManager.Bind(CommonUtils.Event(Index, "SpinSlotsHide"), OnSlotsHideEvent);
            
            // Привязываем обновление множителя фриспинов
            Model.EventManager.Bind<long>(
                CommonUtils.Event(Index, "FreeSpinMultiplierChanged"),
                OnFreeSpinMultiplierChanged);
            
            // Привязываем обновление количества фриспинов
            Model.EventManager.Bind<int>(
                CommonUtils.Event(Index, "FreeSpinTimesChanged"),
                OnFreeSpinTimesChanged);

            // Получаем текущие значения
            OnFreeSpinMultiplierChanged(Model.GetLong(CommonUtils.Field(Index, "FreeSpinMultiplier"), 1));
            OnFreeSpinTimesChanged(Model.GetInt(CommonUtils.Field(Index, "FreeSpinTimes"), 0));

            base.Bind();
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind<int[]>(CommonUtils.Event(Index, "SpinSlotsSet"), ShowSpin);
            Model.EventManager.UnBind(CommonUtils.Event(Index, "SpinSlotsHide"), OnSlotsHideEvent);
            
            Model.EventManager.UnBind<long>(
                CommonUtils.Event(Index, "FreeSpinMultiplierChanged"),
                OnFreeSpinMultiplierChanged);
            
            Model.EventManager.UnBind<int>(
                CommonUtils.Event(Index, "FreeSpinTimesChanged"),
                OnFreeSpinTimesChanged);

            base.Unbind();
        }

        /// <summary>
        /// Показ анимации добавления спинов в панель
        /// </summary>
        public void ShowSpin(int[] spinResults)
        {
            // Устанавливаем начальный прогресс слотов случайным
            SetRandomSlotsProgress();

            // Отправляем событие начала и плавно показываем панель слотов
            Path.StopPath();
            // The particle steps are queued on Path before the fade. With the waits 0.5 + 0.9 +
            // 0.7 = 2.1 s, the start event and fade-in follow the particle's flight and its pause.
            FlyParticleToPanel(Path);
            // SlotsSpinStartShow is also what PlayerPanelTopProgressView listens to for fading out
            // the progress panel, so the two panels swap here.
            Path.Action(SendSpinStartEvent)
                .EasingLinear(SHOW_SLOTS_TIME, 0, 1, progress =>
                {
	                _slotsCanvasGroup.alpha = progress;
                })
                .Wait(WAIT_BEFORE_START_SPIN_TIME);
            
            // Запускаем анимацию крутки слотов
            StartSpinSlots(Path);
            
            // Даем время на вращение
            Path.Wait(SPIN_SLOTS_TIME);

            // Запускаем анимацию останова слотов
            StopSpinSlots(Path, spinResults);

            // Пауза после остановки слотов
            Path.Wait(WAIT_AFTER_SPIN_TIME);
        }

        private void FlyParticleToPanel(CPath path)
        {
	        // These locals are filled in only when the first action runs, and the later closures
	        // read them. So the hit point is taken when the step executes, not when it is queued.
	        UIParticle newParticle = null;
	        Vector3 startPos = Vector3.zero;
	        Vector3 endPos = Vector3.zero;
	        Vector3 controlPos = Vector3.zero;
	        path.Action(() =>
	        {
		        newParticle = _lightningParticlesPool.Rent();
		        // Вычисляем позицию
		        RectTransform hitImpactTransform = Model.Get(CommonUtils.Field(Index, "HitImpactTransform"), (RectTransform)null);
		        startPos = _particlesContainer.RectTransform.InverseTransformPoint(hitImpactTransform.position);
		        // Example: a hit at (-300, -100) with random offsets of -50 and 0 starts the
		        // flight at (-350, -100).
		        startPos = new Vector3(startPos.x + Random.Range(STAR_X_POS_MIN_DELTA, STAR_X_POS_MAX_DELTA),
			        startPos.y + Random.Range(STAR_Y_POS_MIN_DELTA, STAR_Y_POS_MAX_DELTA), startPos.z);
		        endPos = _particlesContainer.RectTransform.InverseTransformPoint(_particleEndPosTransform.position);
		        // Example: start (-350, -100) and end (100, 300) give the control point (-125, 100
		        // + 250) = (-125, 350).
		        controlPos = new Vector3((startPos.x + endPos.x) * 0.5f,
			        (startPos.y + endPos.y) * 0.5f + CONTROL_POS_Y_DELTA, (startPos.z + endPos.z) * 0.5f);

		        newParticle.transform.localPosition = startPos;
		        // Clearing before Play is needed because a rented particle may still hold
		        // particles from its previous use.
		        newParticle.Clear();
		        newParticle.Play();
	        }).Wait(SHOW_PARTICLE_TIME);
	        path.EasingSineEaseInOutFixed(FLY_PARTICLE_TIME, 0f, 1f, progress =>
	        {
		        newParticle.transform.localPosition = MathUtils.Bezier2(startPos, controlPos, endPos, progress);
	        })
		        .Wait(WAIT_AFTER_PARTICLE_FLY_TIME)
		        .Action(() =>
		        {
			        // The return step is the last step on Path, after the flight and a 0.7 s
			        // pause.
			        _lightningParticlesPool.Return(newParticle);
		        }); //вернуть в пул
        }
        
        /// <summary>
        /// Устанавливает случайный прогресс для всех слотов
        /// </summary>
        private void SetRandomSlotsProgress()
        {
	        // All slots are stopped before any progress is randomised, so a slot still moving from
	        // a previous run does not overwrite its new random start.
	        for (int i = 0; i < _slots.Length; i++)
		        _slots[i].StopMoving();
	        
            for (int i = 0; i < _slots.Length; i++)
            {
                _slots[i].SetRandomProgress();
            }
        }
        
        /// <summary>
        /// Запускает анимацию крутки слотов
        /// </summary>
        private void StartSpinSlots(CPath path)
        {
            // Slots start one at a time, 0.25 s apart. With three slots, the last one starts 0.5 s
            // after the first, and no delay follows it.
            for (int i = 0; i < _slots.Length; i++)
            {
                int slotIndex = i;
                path.Action(() => _slots[slotIndex].StartMoving());
                if (i < _slots.Length - 1)
                    path.Wait(START_SPIN_DELAY);
            }
        }

        /// <summary>
        /// Останавливает анимацию крутки слотов
        /// </summary>
        private void StopSpinSlots(CPath path, int[] spinResults)
        {
            for (int i = 0; i < _slots.Length; i++)
            {
                int slotIndex = i;
                // Missing results default to 0 and extra results are ignored. For example, results
                // {3, 1} on three slots stop them on 3, 1 and 0.
                int spinIndex = spinResults.Length > i ? spinResults[i] : 0;
                // Only the last slot's stop is queued with Wait instead of Action.
                // WAIT_AFTER_SPIN_TIME is then appended after it.
                if (i == _slots.Length - 1)
                    path.Wait(() => _slots[slotIndex].StopMoving(spinIndex));
                else
                    path.Action(() => _slots[slotIndex].StopMoving(spinIndex));
                if (i < _slots.Length - 1)
                    path.Wait(STOP_SPIN_DELAY);
            }
        }

        private void SendSpinStartEvent()
        {
            Model.EventManager.Invoke(CommonUtils.Event(Index, "SlotsSpinStartShow"));
        }

        /// <summary>
        /// Скрытие панели (обработчик события SpinSlotsHide)
        /// </summary>
        private void OnSlotsHideEvent()
        {
            // Restarting Path drops whatever ShowSpin steps are still queued before the fade-out
            // starts.
            Path.StopPath();
            
            // Останавливаем вращение всех слотов
            foreach (var slot in _slots)
            {
                slot.StopMoving();
            }

            // The callback passed to Stop sets the alpha to exactly 0 as the final value.
            Path.EasingLinear(HIDE_SLOTS_TIME, 1, 0, progress =>
            {
	            _slotsCanvasGroup.alpha = progress;
            }).Stop(() =>
            {
	            _slotsCanvasGroup.alpha = 0;
            }, false);
        }
        
        /// <summary>
        /// Only a multiplier above 1 is shown. For example, 3 shows "x3", while 1 or less hides the
        /// text.
        /// </summary>
        private void OnFreeSpinMultiplierChanged(long multiplier)
        {
            // Показываем множитель только если он больше 1
            if (multiplier > 1)
            {
                _freeSpinMultiplierText.gameObject.SetActive(true);
                _freeSpinMultiplierText.text = $"x{multiplier}";
            }
            else
            {
                _freeSpinMultiplierText.gameObject.SetActive(false);
            }
        }

        private void OnFreeSpinTimesChanged(int times)
        {
	        // The new count is stored before branching. UpdateFreeSpinTimes reads
	        // _lastFreeSpinTimes when it runs, so a delayed update shows the newest count even if
	        // another change arrived meanwhile.
	        int wasTimes = _lastFreeSpinTimes;
	        _lastFreeSpinTimes = times;
	        
            // Zero or a negative count hides both the text and the golden circle at once, without
            // any delay.
            if (times <= 0)
            {
                _freeSpinTimesText.gameObject.SetActive(false);
                _goldenCircleImage.gameObject.SetActive(false);
            }
            else
            {
	            _freeSpinTimesText.gameObject.SetActive(true);
	            
	            // A rise from one positive count to another (2 → 5) flies the fast particle. A
	            // rise from zero (0 → 3) updates at once. Any other positive change (5 → 4 or 5 →
	            // 5) updates 0.2 s later.
	            if (wasTimes > 0 && wasTimes < times)
		            FlyFastParticleToPanelAndSetTimes();
	            else if (wasTimes <= 0 && times > 0)
		            UpdateFreeSpinTimes();
	            else
		            SetTimesAfterHammerHit();
            }
        }
        
        private void FlyFastParticleToPanelAndSetTimes()
        {
	        // The particle is rented, cleared, stopped and deactivated straight away. It is only
	        // positioned and played after the hammer wait.
	        var newParticle = _lightningFastParticlesPool.Rent();
	        newParticle.Clear();
	        newParticle.Stop();
	        newParticle.gameObject.SetActive(false);
	        // Вычисляем позицию
	        _hitImpactTransform = Model.Get(CommonUtils.Field(Index, "HitImpactTransform"), (RectTransform)null);
	        Vector3 startPos = _particlesContainer.RectTransform.InverseTransformPoint(_hitImpactTransform.position);
	        startPos = new Vector3(startPos.x + Random.Range(STAR_X_POS_MIN_DELTA, STAR_X_POS_MAX_DELTA),
		        startPos.y + Random.Range(STAR_Y_POS_MIN_DELTA, STAR_Y_POS_MAX_DELTA), startPos.z);
	        Vector3 endPos = _particlesContainer.RectTransform.InverseTransformPoint(_particleFastEndPosTransform.position);
	        Vector3 controlPos = new Vector3((startPos.x + endPos.x) * 0.5f,
		        (startPos.y + endPos.y) * 0.5f + CONTROL_POS_Y_DELTA, (startPos.z + endPos.z) * 0.5f);

	        // Runs on its own path from CreateNewPath, not on the shared Path that ShowSpin and
	        // OnSlotsHideEvent restart. The text changes at 0.2 + 0.1 + 0.5 = 0.8 s, and the
	        // particle is returned 0.2 s after that.
	        CreateNewPath(false)
		        .Wait(WAIT_HAMMER_HIT_TIME)
		        .Action(() =>
		        {
			        newParticle.transform.localPosition = startPos;
			        newParticle.Clear();
			        newParticle.Play();
		        }).Wait(SHOW_FAST_PARTICLE_TIME)
		        .EasingSineEaseInOutFixed(FLY_FAST_PARTICLE_TIME, 0f, 1f, progress =>
		        {
			        newParticle.transform.localPosition = MathUtils.Bezier2(startPos, controlPos, endPos, progress);
		        })
		        .Action(UpdateFreeSpinTimes)
		        .Wait(WAIT_AFTER_FAST_PARTICLE_FLY_TIME)
		        .Stop(() => { _lightningFastParticlesPool.Return(newParticle); }, false); //вернуть в пул
        }

        private void SetTimesAfterHammerHit()
        {
	        // Uses a separate path for the same reason: the delayed text update is not tied to the
	        // shared Path.
	        CreateNewPath(false).Wait(WAIT_HAMMER_HIT_TIME).Action(UpdateFreeSpinTimes);
        }
        
        private void UpdateFreeSpinTimes()
        {
	        _freeSpinTimesText.text = TranslationText.Get(FREE_SPINS_LEFT_FORMAT, _lastFreeSpinTimes);
	        // The circle follows the stored count at the moment this runs, so it stays hidden if
	        // the count dropped to 0 during a delay.
	        _goldenCircleImage.gameObject.SetActive(_lastFreeSpinTimes > 0);
        }
    }
}
