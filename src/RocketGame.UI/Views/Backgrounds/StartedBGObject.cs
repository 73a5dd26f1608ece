using UnityEngine;

namespace RocketGame.Bg
{
    // A background object that sets off with the rocket (Run) and is put back at its place for the next round (Restart).
    public class StartedBGObject : MonoBehaviour
    {
        [SerializeField] private Vector3 _speed;

        private Vector3 _startPosition;
        private bool _isRun;

        private void Awake()
        {
            _startPosition = transform.localPosition;
        }

        private void Update()
        {
            if (_isRun)
            {
                transform.localPosition += _speed * Time.deltaTime;
            }
        }

        public void Run()
        {
            _isRun = true;
        }

        public void Restart()
        {
            _isRun = false;
            transform.localPosition = _startPosition;
        }
    }
}
