// Stand-in for Unity's AudioSource and AudioListener (no sound): they keep mute, volume and
// whether playback was started.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [field: SerializeField]
        public bool mute { get; set; }

        public bool isPlaying { get; private set; }

        public void PlayDelayed(float delay) => isPlaying = true;
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
