using System.Collections;
using UnityEngine;

namespace FruitSlots._SRC.Field
{
    // A star that flies from the stopped sector to a lucky one, then goes back to its pool.
    public class ReelsLuckyStar : MonoBehaviour
    {
        [SerializeField] private float _timePlayAnim = 0.6f;

        public float TimePlayAnim => _timePlayAnim;

        public void Play(Vector3 from, Vector3 to)
        {
            gameObject.SetActive(true);
            StartCoroutine(Fly(from, to));
        }

        private IEnumerator Fly(Vector3 from, Vector3 to)
        {
            for (var time = 0f; time < _timePlayAnim; time += Time.deltaTime)
            {
                transform.position = Vector3.Lerp(from, to, time / _timePlayAnim);
                yield return null;
            }

            transform.position = to;
            gameObject.SetActive(false);
        }
    }
}
