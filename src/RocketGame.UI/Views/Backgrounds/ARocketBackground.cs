using UnityEngine;

namespace RocketGame.Bg
{
    // The sky behind the rocket: fog and clouds, on UI images (RocketBackground) or sprites (RocketBackgroundSprite).
    public abstract class ARocketBackground : MonoBehaviour
    {
        protected static readonly int Alpha = Shader.PropertyToID("_Alpha");

        protected abstract void ApplyFogColor(Color color);

        protected abstract void SetOffsetFogTexture(Vector2 offset, bool addOffset);

        protected abstract void SetAlphaToClouds(float alpha);
    }
}
