// Stand-in for Unity's Animator (visual only): no animation runs; it keeps its speed and the
// state last played, which GetCurrentAnimatorStateInfo reports.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int shortNameHash)
        {
            this.shortNameHash = shortNameHash;
        }

        public int shortNameHash { get; }
    }

    public sealed class Animator : Behaviour
    {
        private static readonly uint[] _crcTable = CrcTable();
        private int _stateHash;

        public float speed { get; set; } = 1f;

        // Unity's hash: the CRC-32 of the name.
        public static int StringToHash(string name)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(name))
                crc = _crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return (int)~crc;
        }

        public void Play(int stateNameHash, int layer, float normalizedTime) => _stateHash = stateNameHash;

        /// <summary>
        /// SetBool, SetTrigger and Update do nothing here. Unity's set animator parameters and
        /// advance the state machine.
        /// </summary>
        public void SetBool(string name, bool value)
        {
        }

        public void SetBool(int id, bool value)
        {
        }

        public void SetTrigger(string name)
        {
        }

        public void Update(float deltaTime)
        {
        }

        /// <summary>
        /// layerIndex is ignored and the hash last passed to Play is reported. Unity reports each
        /// layer's own state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(_stateHash);

        private static uint[] CrcTable()
        {
            var table = new uint[256];
            for (var i = 0u; i < 256; i++)
            {
                var c = i;
                for (var k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[i] = c;
            }
            return table;
        }
    }
}
