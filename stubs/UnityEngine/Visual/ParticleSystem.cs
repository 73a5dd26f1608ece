// Stand-in for Unity's ParticleSystem (visual only): nothing is emitted; the modules keep the
// values set on them. The main module's duration and start lifetime are 5 s, Unity's defaults,
// since code waits on them.
namespace UnityEngine
{
    /// <summary>
    /// Each module struct wraps its owning system and reads or writes that system's serialized
    /// fields, so a change made through a copied module sticks.
    /// </summary>
    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] private float _duration = 5f;
        [SerializeField] private MinMaxCurve _startLifetime = new MinMaxCurve { constant = 5f };
        [SerializeField] private float _simulationSpeed = 1f;
        [SerializeField] private Vector3 _shapeScale = Vector3.one;
        [SerializeField] private bool _noiseEnabled;
        [SerializeField] private float _velocityXMultiplier;
        [SerializeField] private float _velocityYMultiplier;

        public MainModule main => new MainModule(this);

        public ShapeModule shape => new ShapeModule(this);

        public NoiseModule noise => new NoiseModule(this);

        public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(this);

        /// <summary>
        /// Play, Stop, Clear and Simulate have empty bodies in this stub, so no particles exist and
        /// nothing is simulated, unlike Unity.
        /// </summary>
        public void Play()
        {
        }

        public void Play(bool withChildren)
        {
        }

        public void Stop()
        {
        }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
        }

        public void Clear()
        {
        }

        public void Simulate(float t, bool withChildren, bool restart)
        {
        }

        public struct MinMaxCurve
        {
            public float constant { get; set; }
        }

        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system)
            {
                _system = system;
            }

            public float duration => _system._duration;

            public MinMaxCurve startLifetime
            {
                get => _system._startLifetime;
                set => _system._startLifetime = value;
            }

            public float simulationSpeed
            {
                get => _system._simulationSpeed;
                set => _system._simulationSpeed = value;
            }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem _system;

            internal ShapeModule(ParticleSystem system)
            {
                _system = system;
            }

            public Vector3 scale
            {
                get => _system._shapeScale;
                set => _system._shapeScale = value;
            }
        }

        public struct NoiseModule
        {
            private readonly ParticleSystem _system;

            internal NoiseModule(ParticleSystem system)
            {
                _system = system;
            }

            public bool enabled
            {
                get => _system._noiseEnabled;
                set => _system._noiseEnabled = value;
            }
        }

        public struct VelocityOverLifetimeModule
        {
            private readonly ParticleSystem _system;

            internal VelocityOverLifetimeModule(ParticleSystem system)
            {
                _system = system;
            }

            public float xMultiplier
            {
                get => _system._velocityXMultiplier;
                set => _system._velocityXMultiplier = value;
            }

            public float yMultiplier
            {
                get => _system._velocityYMultiplier;
                set => _system._velocityYMultiplier = value;
            }
        }
    }
}
