/*
 * Shows one player's star progress toward a wheel spin as "current/needed" and animates stars
 * flying into it. Per-bet star totals, offsets and the spin threshold come from the model and its
 * events, under names built from Index. Stars still in flight and stars reserved for pending wheel
 * spins are kept locally per bet, and UpdateStarsCount folds them into the displayed count. Bind
 * subscribes and reads these values and Unbind drops the same subscriptions, while BindOnStart
 * hooks events shared by all players and filtered by Index. Wheel spin start and end switch the
 * background sprite, the active animation and the glow particles.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Anims.AnimCore;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Common.Tools.Particles;
using SolreTec.ObjectPool;
using SolreTec.Piggy.Tools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.Wheel
{
    public class PiggyWheelStarView : AIndexedBinder
    {
        [SerializeField] 
        private Image _backgroundImage;
        
        [SerializeField] 
        private Sprite _backgroundLightOnSprite;

        [SerializeField] 
        private Sprite _backgroundLightOffSprite;

        [SerializeField] 
        private AxAnim _activeAnim;

        [Space]
        [SerializeField]
        private TMP_Text _starsCount;

        [SerializeField] 
        private AxAnim _pulseAnim;

        [SerializeField] 
        private AxAnim _betChangedAnim;

        [Space]
        [SerializeField]
        private RectTransform _glowParticlesContainer;
        
        [SerializeField] 
        private PlayerColorUIParticlesCollection _glowParticlesCollections;
        
        [Space]
        [SerializeField] 
        private ParticlesFlyViewWithPlayerPart _flyStarPrefabDefault;

        [SerializeField] 
        private PlayerColorUIParticlesCollection _flyStarCollections;
        
        [SerializeField] 
        private ParticlesFlyViewWithPlayerPart _trailParticlesPrefabDefault;

        [SerializeField] 
        private PlayerColorUIParticlesCollection _trailParticlesCollections;

        /// <summary>
        /// Indexed components under this object, collected once and given this view's Index on each
        /// Bind.
        /// </summary>
        private List<IIndexed> _indexedChildren = new();

        private Transform _particlesContainer;
        
        /// <summary>
        /// Stars in flight per bet; each one is subtracted from the shown count until its flight
        /// completes.
        /// </summary>
        private Dictionary<int, List<ParticlesFlyViewWithPlayerPart>> _flyStars = new();
        private int CurrentFlyStars => _flyStars.TryGetValue(_currentBet, out var list) ? list.Count : 0;
        
        /// <summary>
        /// Stars needed for one wheel spin; 10 applies only until Bind reads StarsForSpin.
        /// </summary>
        private int _starsCountForSpin = 10;
        private Dictionary<int, int> _starsPerBet;
        private int _currentBet;
        /// <summary>
        /// May stay null because its model read has no fallback, which is why CurrentStarsOffset
        /// checks for null.
        /// </summary>
        private Dictionary<int, int> _starsOffsetPerBet;
        private int CurrentStarsCount => _starsPerBet.TryGetValue(_currentBet, out int stars)? stars : 0;
        private int CurrentStarsOffset => _starsOffsetPerBet != null && _starsOffsetPerBet.TryGetValue(_currentBet, out int stars)? stars : 0;

        /// <summary>
        /// Stars held back per bet for pending wheel spins. Each save adds one spin's threshold and
        /// each spin end removes one, and the total is added to the shown count.
        /// </summary>
        private Dictionary<int, int> _savedStarsForWheelSpin = new Dictionary<int, int>();
        private int CurrentStarsForWheelSpin => _savedStarsForWheelSpin.TryGetValue(_currentBet, out int stars)? stars : 0;

        private List<ParticlesFlyViewWithPlayerPart> _trailFlyParticles = new();

        private const float FLY_STAR_TIME = 0.9f;
        /// <summary>
        /// Random start offset around the hit point, in the particles container's local units: x
        /// between -105 and -10, y between -75 and 15.
        /// </summary>
        private const float STAR_X_POS_MIN_DELTA = -105f;
        private const float STAR_X_POS_MAX_DELTA = -10f;
        private const float STAR_Y_POS_MIN_DELTA = -75f;
        private const float STAR_Y_POS_MAX_DELTA = 15f;
        
        private const float FLY_TO_BALANCE_TIME = 0.7f;
        
        /// <summary>
        /// Set to the default in Awake so it is valid before Bind; SetupFlyStar swaps in this
        /// player's variant.
        /// </summary>
        private ParticlesFlyViewWithPlayerPart _flyStarPrefab;
        
        private ParticleSystemController _glowParticles;

        private PoolObjectList<ParticlesFlyViewWithPlayerPart, ParticlesFlyViewWithPlayerPart> _flyStarPool;
        private PoolObjectList<ParticlesFlyViewWithPlayerPart, ParticlesFlyViewWithPlayerPart> _trailParticlesPool;

        public PiggyWheelStarView()
        {
            // Registers AwakeThis with the base class rather than overriding Awake.
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            _flyStarPrefab = _flyStarPrefabDefault;
        }

        /// <summary>
        /// Subscribes to events shared by all players, and the handlers filter on Index. The
        /// container is also read directly, so the pools exist even if its change event was raised
        /// before this subscription.
        /// </summary>
        protected override void BindOnStart()
        {
            base.BindOnStart();
            AutoBind<int>("OnWheelSpinStart", OnWheelSpinStart);
            AutoBind<int, int>("OnWheelSpinEnd", OnWheelSpinEnd);
            AutoBind<int, int>("OnPlayerWheelSpinEnd", OnWheelSpinEnd);
            AutoBind<Transform>("OnParticlesContainerChanged", OnChangeParticlesContainer);
            OnChangeParticlesContainer(Model.Get<Transform>("ParticlesContainer"));
        }

        /// <summary>
        /// Children get this Index before anything else. Each model field is read right after
        /// subscribing to its event, and the count is refreshed once all of them are in place.
        /// </summary>
        protected override void Bind()
        {
            base.Bind();

            TryGetIndexedChildren();
            
            SetIndexForChildren(Index);
            
            Model.EventManager.Bind<int>("OnStarsForSpinChanged", OnStarsForSpinChanged);
            _starsCountForSpin = Model.GetInt("StarsForSpin");

            Model.EventManager.Bind<Dictionary<int, int>>(Index.Event("StarsChanged"), OnStarsChanged);
            // Falls back to an empty map so CurrentStarsCount has something to look up before the
            // first StarsChanged.
            _starsPerBet = Model.Get<Dictionary<int, int>>(Index.Field("Stars")) ?? new();
            Model.EventManager.Bind<int>(Index.Event("BetChanged"), OnBetChanged);
            _currentBet = Model.GetInt(Index.Field("Bet"));
            Model.EventManager.Bind<Dictionary<int, int>>(Index.Event("StarsOffsetChanged"), OnStarsOffsetChanged);
            _starsOffsetPerBet = Model.Get<Dictionary<int, int>>(Index.Field("StarsOffset"));
            // Drops reservations left from an earlier binding.
            _savedStarsForWheelSpin.Clear();

            Model.EventManager.Bind<MwPiggyBetPlace>(Index.Event("FlyStarEvent"), FlyStarForPlayer);
            Model.EventManager.Bind<int>(Index.Event("SaveStarsForWheelSpin"), SaveStarsForWheelSpin);

            UpdateStarsCount();
            SetupFlyStar();
            SetupGlowParticles();
            TurnActiveOff();
        }

        /// <summary>
        /// A null container is ignored and the old pools stay. The fly-star pool is rebuilt on
        /// every change, while the trail pool is built once and gets the current container passed
        /// to each Rent.
        /// </summary>
        private void OnChangeParticlesContainer(Transform particlesContainer)
        {
            if (!particlesContainer)
            {
                return;
            }
            _particlesContainer = particlesContainer;
            _flyStarPool = new PoolObjectList<ParticlesFlyViewWithPlayerPart, ParticlesFlyViewWithPlayerPart>(
                _particlesContainer, x => x);
            
            if (_trailParticlesPool == null)
            {
                _trailParticlesPool = new PoolObjectList<ParticlesFlyViewWithPlayerPart, ParticlesFlyViewWithPlayerPart>(
                    _particlesContainer, x => x);
            }
        }

        private void SetupFlyStar()
        {
            var flyStarUiParticle = _flyStarCollections.GetParticle(Index);
            if (flyStarUiParticle)
            {
                _flyStarPrefab = flyStarUiParticle.GetComponent<ParticlesFlyViewWithPlayerPart>();
            }
            else
            {
                _flyStarPrefab = _flyStarPrefabDefault;
            }
        }

        /// <summary>
        /// Destroys the previous glow instance so rebinding does not stack copies. The new one sits
        /// at the container origin, cleared and stopped until TurnActiveOn. If the collection has
        /// nothing for Index, no new glow is made.
        /// </summary>
        private void SetupGlowParticles()
        {
            if (_glowParticles)
            {
                Destroy(_glowParticles.gameObject);
            }
            
            var flyStarUiParticle = _glowParticlesCollections.GetParticle(Index);
            if (flyStarUiParticle)
            {
                _glowParticles = Instantiate(flyStarUiParticle.GetComponent<ParticleSystemController>(),
                    _glowParticlesContainer);
                _glowParticles.transform.localPosition = Vector3.zero;
                _glowParticles.Clear();
                _glowParticles.Stop();
            }
        }

        /// <summary>
        /// Must undo every EventManager.Bind made in Bind, using the same event names and handlers.
        /// </summary>
        protected override void Unbind()
        {
            base.Unbind();
            
            Model.EventManager.UnBind<int>("OnStarsForSpinChanged", OnStarsForSpinChanged);

            Model.EventManager.UnBind<Dictionary<int, int>>(Index.Event("StarsChanged"), OnStarsChanged);

            Model.EventManager.UnBind<int>(Index.Event("BetChanged"), OnBetChanged);
            Model.EventManager.UnBind<Dictionary<int, int>>(Index.Event("StarsOffsetChanged"), OnStarsOffsetChanged);

            Model.EventManager.UnBind<MwPiggyBetPlace>(Index.Event("FlyStarEvent"), FlyStarForPlayer);
            Model.EventManager.UnBind<int>(Index.Event("SaveStarsForWheelSpin"), SaveStarsForWheelSpin);
        }

        /// <summary>
        /// Runs the search only once. Inactive children are included, and this component is removed
        /// because the search also returns components on its own object.
        /// </summary>
        private void TryGetIndexedChildren()
        {
            if (_indexedChildren.Count > 0)
            {
                return;
            }
            _indexedChildren.AddRange(GetComponentsInChildren<IIndexed>(true));
            _indexedChildren.Remove(this);
        }

        private void SetIndexForChildren(int index)
        {
            foreach (var indexed in _indexedChildren)
            {
                indexed.Index = index;
            }
        }

        private void OnStarsForSpinChanged(int starsCountForSpin)
        {
            // Redraws only when the threshold actually changes.
            if (_starsCountForSpin == starsCountForSpin)
            {
                return;
            }
            _starsCountForSpin = starsCountForSpin;
            UpdateStarsCount();
        }

        private void OnStarsChanged(Dictionary<int, int> starsPerBet)
        {
            _starsPerBet = starsPerBet;
            UpdateStarsCount();
        }

        private void OnBetChanged(int bet)
        {
            // The bet-change animation plays only for a real change; the count is then redrawn
            // from the new bet's entries.
            if (_currentBet == bet)
            {
                return;
            }
            _currentBet = bet;
            _betChangedAnim.Play();
            UpdateStarsCount();
        }


        /// <summary>
        /// Without a hit transform no star flies and only the count is redrawn. Otherwise a pooled
        /// star starts near the hit point and flies to this view. While it is tracked under its
        /// bet, the shown count is one lower; on arrival it is returned to the pool and untracked,
        /// the count is redrawn and the pulse plays.
        /// </summary>
        private void FlyStarForPlayer(MwPiggyBetPlace betPlace)
        {
            RectTransform hitTransform = Model.Get<RectTransform>(Index.Field("HitImpactTransform"));
            if (!hitTransform)
            {
                UpdateStarsCount();
                return;
            }
            
            // Converts the hit point into the particles container's local space, where the random
            // offset and localPosition apply.
            var hitPos = _particlesContainer.InverseTransformPoint(hitTransform.position);
            var posWithRandom = new Vector3(hitPos.x + UnityEngine.Random.Range(STAR_X_POS_MIN_DELTA, STAR_X_POS_MAX_DELTA),
                hitPos.y + UnityEngine.Random.Range(STAR_Y_POS_MIN_DELTA, STAR_Y_POS_MAX_DELTA),
                hitPos.z);
            var nextStar = _flyStarPool.Rent(_flyStarPrefab);
            nextStar.transform.localPosition = posWithRandom;
            nextStar.ResetGraphics();

            int placedBet = (int)betPlace.Bet;
            if (!_flyStars.ContainsKey(placedBet))
            {
                _flyStars[placedBet] = new List<ParticlesFlyViewWithPlayerPart>();
            }
            _flyStars[placedBet].Add(nextStar);
            UpdateStarsCount();

            // Flies to this view's world position in 0.9 s. ShowWheelSpinForBet is raised only
            // after arrival, and only when the bet has a bonus win.
            nextStar.CollectAnimated(transform.position, FLY_STAR_TIME, () =>
            {
                _flyStarPool.Return(_flyStarPrefab, nextStar);
                _flyStars[placedBet].Remove(nextStar);
                UpdateStarsCount();
                PulseAnim();
                
                if (betPlace.BonusWin > 0)
                {
                   Model.EventManager.Invoke("ShowWheelSpinForBet", betPlace);
                }
            });
        }

        /// <summary>
        /// The shown value is model stars minus stars in flight, plus reserved spin stars, plus the
        /// offset, floored at 0. For example, 12 stars, 2 flying, 10 reserved and an offset of -3
        /// give 17, shown as "17/10"; 1 star with 3 flying gives -2, shown as "0/10".
        /// </summary>
        private void UpdateStarsCount()
        {
            var flyingStars = CurrentFlyStars;
            var totalStars = CurrentStarsCount - flyingStars + CurrentStarsForWheelSpin + CurrentStarsOffset;
            var finalStars = Math.Max(totalStars, 0);
            _starsCount.text = $"{finalStars}/{_starsCountForSpin}";
        }

        private void PulseAnim()
        {
            _pulseAnim.Play();
        }

        public void TurnActiveOn()
        {
            _backgroundImage.sprite = _backgroundLightOnSprite;
            _activeAnim.Play();
            
            if (_glowParticles)
            {
                _glowParticles.Play();
            }
        }

        public void TurnActiveOff()
        {
            _backgroundImage.sprite = _backgroundLightOffSprite;
            _activeAnim.Stop();

            if (_glowParticles)
            {
                _glowParticles.Stop();
            }
        }

        /// <summary>
        /// Each call reserves one more spin's threshold for the bet, so with 10 per spin two calls
        /// leave 20. The count is redrawn only when the bet is the one shown.
        /// </summary>
        private void SaveStarsForWheelSpin(int bet)
        {
            if (_savedStarsForWheelSpin.ContainsKey(bet))
            {
                _savedStarsForWheelSpin[bet] += _starsCountForSpin;
            }
            else
            {
                _savedStarsForWheelSpin[bet] = _starsCountForSpin;
            }

            if (bet == _currentBet)
            {
                UpdateStarsCount();
            }
        }

        private void OnStarsOffsetChanged(Dictionary<int, int> starsOffsetPerBet)
        {
            _starsOffsetPerBet = starsOffsetPerBet;
            UpdateStarsCount();
        }
        
        private void OnWheelSpinStart(int playerIndex)
        {
            // Spin events are shared by all players, so only the matching Index reacts.
            if (playerIndex != Index)
            {
                return;
            }

            TurnActiveOn();
        }
        
        /// <summary>
        /// Releases one spin's threshold from the bet's reservation, floored at 0: 20 becomes 10, 5
        /// becomes 0, and a bet never saved gets an entry of 0.
        /// </summary>
        public void OnWheelSpinEnd(int playerIndex, int bet)
        {
            if (playerIndex != Index)
            {
                return;
            }

            TurnActiveOff();
            var starsForWheel = 0;
            if (_savedStarsForWheelSpin.ContainsKey(bet))
            {
                starsForWheel = _savedStarsForWheelSpin[bet];
            }

            _savedStarsForWheelSpin[bet] = Math.Max(0, starsForWheel - _starsCountForSpin);
            UpdateStarsCount();
        }

        /// <summary>
        /// Sends trail particles from this view to the wheel anchor of the player at
        /// betPlace.Place, using that player's particle variant or the default. With no anchor,
        /// that player's ShowWheelSpinForBet is raised at once instead. The first callback raises
        /// the event; the second returns the trail to the pool and drops it from the tracking list.
        /// </summary>
        private void FlyParticlesToPersonalWheel(MwPiggyBetPlace betPlace)
        {
            int placeForWheel = betPlace.Place;
            Transform targetTransform = Model.Get<Transform>(placeForWheel.Field("PanelWheelAnchor"));
            if (!targetTransform)
            {
                Model.EventManager.Invoke(placeForWheel.Event("ShowWheelSpinForBet"), betPlace);
                return;
            }
            
            var trailParticlesUiParticle = _trailParticlesCollections.GetParticle(placeForWheel);
            ParticlesFlyViewWithPlayerPart trailParticlesPrefab;
            if (trailParticlesUiParticle)
            {
                trailParticlesPrefab = trailParticlesUiParticle.GetComponent<ParticlesFlyViewWithPlayerPart>();
            }
            else
            {
                trailParticlesPrefab = _trailParticlesPrefabDefault;
            }

            var trailParticles = _trailParticlesPool.Rent(trailParticlesPrefab, _particlesContainer);
            trailParticles.transform.position = transform.position;
            trailParticles.ResetGraphics();
            // The scale comes from the global PlayerListScale, defaulting to 1.
            trailParticles.PlayerPartScale = Model.GetFloat("PlayerListScale", 1f);
            _trailFlyParticles.Add(trailParticles);
            trailParticles.CollectAnimated(targetTransform.position, FLY_TO_BALANCE_TIME, () =>
            {
                Model.EventManager.Invoke(placeForWheel.Event("ShowWheelSpinForBet"), betPlace);
            }, ()=>
            {
                _trailParticlesPool.Return(trailParticlesPrefab, trailParticles);
                _trailFlyParticles.Remove(trailParticles);
            });
        }
    }
}
