/*
 * Demo list item that shows an entry's Id as text and its colour on an image, and takes its
 * movement module from its own GameObject in Awake.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace org.ElvoMex.Tools.Lists
{
    public class TestLinkedItem : MonoBehaviour, IPoolableLinkedItem<TestDataLinked>
    {
        [SerializeField] private TMP_Text _text;
        [SerializeField] private Image _image;

        public GameObject GameObject => gameObject;
        public TestDataLinked Data { get; set; }
        public IMoveableModule Moveable { get; set; }
        public bool Linked { get; set; }

        private void Awake()
        {
            Moveable = GetComponent<IMoveableModule>();
        }

        /// <summary>
        /// Writes only the text and the image; Data is not assigned by this method.
        /// </summary>
        public void SetData(TestDataLinked data, int index)
        {
            _text.text = data.Id.ToString();
            _image.color = data.Color;
        }

        /// <summary>
        /// Matches by Id, so an item is recognised even after its entry moves in the list.
        /// </summary>
        public bool EqualsItem(TestDataLinked data) => data.Id == Data.Id;
    }
}
