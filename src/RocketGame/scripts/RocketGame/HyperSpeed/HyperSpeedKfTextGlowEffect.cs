/*
 * Pulses the inner and outer glow of a TextMeshPro text's font material while hyper speed is
 * active. On activation, a new path drives progress from 0 to 1 over _glowBlinkTime, raising the
 * glow in the first half and lowering it in the second. On deactivation, the path's Loop flag is
 * cleared instead of the path being stopped. Awake must read the text component before resetting
 * the glow.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using TMPro;
using UnityEngine;

namespace RocketGame.HyperSpeed
{
    [RequireComponent(typeof(TMP_Text))]
    public class HyperSpeedKfTextGlowEffect : Binder
    {
        private const float START_GLOW_INNER = 0.05f;
        private const float END_GLOW_INNER = 0.4f;
        
        private const float START_GLOW_OUTER = 0.1f;
        private const float END_GLOW_OUTER = 0.5f;
        
        [SerializeField] private float _glowBlinkTime = 1f;
        
        private TMP_Text _text;
        private bool _lastActive;

        public HyperSpeedKfTextGlowEffect()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            _text = GetComponent<TMP_Text>();
            ResetAnimation();
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<bool>("OnHyperSpeedStateChanged", SetHyperSpeedAnimation);
        }

        private void SetHyperSpeedAnimation(bool isActive)
        {
            if (_lastActive == isActive) return;
            _lastActive = isActive;
            if (isActive) StartAnimation();
            else StopAnimation();
        }

        private void StartAnimation()
        {
            // Path is replaced here rather than reused, hence the null check on the first
            // activation.
            Path?.StopPath();
            Path = new CPath(true)
                .EasingLinear(_glowBlinkTime, 0f, 1f, (progress) =>
                {
                    // Example: progress 0.25 gives lerp 0.5, inner 0.225 and outer 0.3. Progress
                    // 0.75 gives the same values on the way down, and progress 1 returns to the
                    // start values.
                    if (progress <= 0.5f)
                    {
                        var lerp = progress * 2f;
                        // fontMaterial gives this text its own material instance, so other texts
                        // sharing the font keep their glow.
                        _text.fontMaterial.SetFloat("_GlowInner", Mathf.Lerp(START_GLOW_INNER, END_GLOW_INNER, lerp));
                        _text.fontMaterial.SetFloat("_GlowOuter", Mathf.Lerp(START_GLOW_OUTER, END_GLOW_OUTER, lerp));
                    }
                    else
                    {
                        var lerp = (progress - 0.5f) * 2f;
                        _text.fontMaterial.SetFloat("_GlowInner", Mathf.Lerp(END_GLOW_INNER, START_GLOW_INNER, lerp));
                        _text.fontMaterial.SetFloat("_GlowOuter", Mathf.Lerp(END_GLOW_OUTER, START_GLOW_OUTER, lerp));
                    }
                });
        }

        private void StopAnimation()
        {
            // The glow is not reset here, so it keeps whatever values the path last wrote.
            if (Path != null) Path.Loop = false;
        }

        private void ResetAnimation()
        {
            _text.fontMaterial.SetFloat("_GlowInner", START_GLOW_INNER);
            _text.fontMaterial.SetFloat("_GlowOuter", START_GLOW_OUTER);
        }
    }
}
