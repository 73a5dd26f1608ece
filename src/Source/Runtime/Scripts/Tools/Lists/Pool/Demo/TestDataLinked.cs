/*
 * Demo list entry holding an integer Id and a colour picked once, in the constructor, from random
 * red, green and blue values between 0 and 1.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public class TestDataLinked
    {
        public Color Color { get; }
        public int Id;

        public TestDataLinked(int id)
        {
            Id = id;
            float r = Random.Range(0f, 1f);
            float g = Random.Range(0f, 1f);
            float b = Random.Range(0f, 1f);
            Color = new Color(r, g, b);
        }
    }
}
