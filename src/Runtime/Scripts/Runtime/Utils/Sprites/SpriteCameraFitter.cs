/*
 * Scales and optionally moves a SpriteRenderer so its sprite fills an orthographic camera's view,
 * using one of four rules. OnEnable, OnValidate and ForceApply find the renderer and fall back to
 * Camera.main before applying. Update applies again only when screen size, ortho size, aspect,
 * sprite, mode or camera differ from the values Apply last stored. When followCameraPosition is
 * on, that check is skipped and Apply runs every frame. Apply does nothing useful for perspective
 * cameras, which every entry point filters out first.
 */
using UnityEngine;

namespace SolreTec.Common.Tools.Sprites
{
    /// <summary>
    /// Размер и позиция SpriteRenderer совпадают с Camera
    /// (Mode: Fit / Cover / Width / Height)
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(SpriteRenderer))]
    public sealed class SpriteCameraFitter : MonoBehaviour
    {
        public enum Mode
        {
            Fit,      /* вписать  */
            Cover,    /* покрыть  */
            Width,    /* по ширине */
            Height    /* по высоте */
        }

        #region Inspector

        [SerializeField] private Camera targetCamera;
        [SerializeField] private Mode mode = Mode.Cover;
        [SerializeField] private bool followCameraPosition = true;
        [SerializeField] private float zOffset;

        #endregion

        #region fields

        private SpriteRenderer sr;

        // кэш для отслеживания изменений
        private int lastW, lastH;
        /// <summary>
        /// These cache fields are written only at the end of Apply, and Update compares against
        /// them.
        /// </summary>
        private float lastOrtho;
        private float lastAspect;
        private Sprite lastSprite;
        private Mode lastMode;
        private Camera lastCam;

        #endregion

        #region Init / Validate

        private void OnEnable()
        {
            sr = GetComponent<SpriteRenderer>();
            if (!targetCamera)
                targetCamera = Camera.main;
            ForceApply();
        }

        private void OnValidate()
        {
            if (!sr) sr = GetComponent<SpriteRenderer>();
            if (!targetCamera) targetCamera = Camera.main;
            // Runs in the Editor whenever an Inspector value changes, so the fit can be seen
            // without entering Play mode.
            ForceApply();      // позволяет проверять параметры в Editor-режиме
        }

        #endregion

        #region Runtime

        private void Update()
        {
            /*----- проверяем минимум условий -----*/
            if (!targetCamera || !sr || !sr.sprite || !targetCamera.orthographic)
                return;

            /*----- выходим, если ничего не изменилось -----*/
            if (!followCameraPosition &&
                Screen.width == lastW &&
                Screen.height == lastH &&
                Mathf.Approximately(targetCamera.orthographicSize, lastOrtho) &&
                Mathf.Approximately(targetCamera.aspect, lastAspect) &&
                sr.sprite == lastSprite &&
                mode == lastMode &&
                targetCamera == lastCam)
                return;                         // размер/позиция не трогаем

            /*----- что-то изменилось — пересчитываем -----*/
            Apply();
        }

        public void ForceApply()
        {
            if (sr    == null) sr    = GetComponent<SpriteRenderer>();
            if (targetCamera == null) targetCamera = Camera.main;
            // A missing sprite or a perspective camera returns without changing the transform.
            if (!targetCamera || !sr || !sr.sprite || !targetCamera.orthographic)
                return;
            Apply();
        }

        #endregion

        #region Core

        public void Apply()
        {
            /* размеры камеры в мире */
            float camH = targetCamera.orthographicSize * 2f;
            // Example: orthographicSize 5 and aspect 16/9 give a view of 10 units high by about
            // 17.78 wide.
            float camW = camH * targetCamera.aspect;

            /* размер спрайта в юнитах (без transform) */
            var s  = sr.sprite;
            float ppu = s.pixelsPerUnit;
            // Sprite size comes from its pixel rect, so a 1024x512 sprite at 100 ppu is 10.24 by
            // 5.12 units.
            float spW = s.rect.width  / ppu;
            float spH = s.rect.height / ppu;

            /* коэффициенты масштабирования */
            float kW = camW / spW;
            // With the numbers above, kW is about 1.736 and kH about 1.953.
            float kH = camH / spH;

            // Cover takes the larger factor, 1.953, so the view is filled and the sprite's sides
            // are cropped. Fit takes the smaller, 1.736, so the whole sprite shows with empty
            // bands.
            float k = mode switch
            {
                Mode.Fit    => Mathf.Min(kW, kH),
                Mode.Cover  => Mathf.Max(kW, kH),
                Mode.Width  => kW,
                _           => kH   /* Height */
            };

            /* компенсируем родительский scale */
            Vector3 parentScale = transform.parent
                ? transform.parent.lossyScale
                : Vector3.one;

            const float EPS = 1e-6f;
            // A parent scale near zero is treated as 1 to avoid dividing by zero. A negative
            // parent scale keeps its sign, so the world result still comes out as k.
            float sxParent = Mathf.Abs(parentScale.x) < EPS ? 1f : parentScale.x;
            float syParent = Mathf.Abs(parentScale.y) < EPS ? 1f : parentScale.y;

            // Only x and y are set; z keeps its current value.
            transform.localScale = new Vector3(
                k / sxParent,
                k / syParent,
                transform.localScale.z);

            /* позиция (опционально) */
            if (followCameraPosition)
            {
                Vector3 p = targetCamera.transform.position;
                // Copies the camera's x and y and shifts z by zOffset, so the sprite can sit in
                // front of or behind the camera plane.
                transform.position = new Vector3(p.x, p.y, p.z + zOffset);
            }

            /* обновляем кэш */
            lastW  = Screen.width;
            lastH  = Screen.height;
            lastOrtho  = targetCamera.orthographicSize;
            lastAspect = targetCamera.aspect;
            lastSprite = sr.sprite;
            lastMode   = mode;
            lastCam    = targetCamera;
        }

        #endregion
    }
}
