/*
 * Static accessors that tie settings flags to model keys and keep their on-screen titles in step.
 * Every setter stores the flag and writes a translated title, so the UI label follows the value.
 * Fullscreen and the GPU-culling warning live in the local Model, while music and GPU culling go
 * to GlobalModel. DeactivateUnusedDisplays turns off displays outside the applied layout.
 */
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using SolreTec.Common.Displays;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    /// <summary>
    /// Работа с моделью настроек окна приложения (аудио/видео/полноэкранный др.).
    /// </summary>
    public class ScreenSettingsModel
    {
        /// <summary>
        /// Полноэкранный режим.
        /// true - включен, false - отключен.
        /// </summary>
        public static bool Fullscreen {
            // The getter only reads the flag, so titles change only when a value is assigned
            // through the setter.
            get => Model.GetBool("Fullscreen");
            set
            {
                Model.Set("Fullscreen", value);
                Model.Set("WindowModeTitle", Text.Get(value ? "app.screenSettings.fullscreen" : "app.screenSettings.windowed"));
            }
        }

        /// <summary>
        /// Фоновая музыка.
        /// true - включена, false - отключена.
        /// </summary>
        public static bool Music {
            get => GlobalModel.GetBool("BgSoundEnable");
            set
            {
                GlobalModel.Set("BgSoundEnable", value);
                Model.Set("MusicModeTitle", Text.Get(value ? "app.screenSettings.music_on" : "app.screenSettings.music_off"));
            }
        }
        
        /// <summary>
        /// Включить GPU-Culling
        /// </summary>
        public static bool GPUCulling {
            get => GlobalModel.GetBool("GPUCullingEnable");
            set
            {
                GlobalModel.Set("GPUCullingEnable", value);
                Model.Set("GPUCullingTitle", Text.Get(value ? "app.screenSettings.gpu_culling_on" : "app.screenSettings.gpu_culling_off"));
            }
        }
        
        /// <summary>
        /// Отобразить предупреждение о GPU-Culling
        /// </summary>
        public static bool GPUCullingWarning {
            get => Model.GetBool("BtnGPUCullingWarningTurn");
            set
            {
                Model.Set("BtnGPUCullingWarningTurn", value);
                Model.Set("GPUCullingWarningTitle", Text.Get(value ? "app.screenSettings.gpu_culling_warning" : ""));
            }
        }
        
        /// <summary>
        /// Выключает дисплеи, неиспользуемые лаунчером.
        /// </summary>
        public static void DeactivateUnusedDisplays()
        {
            try
            {
                var ids = DisplayActivating.Instance.GetUsedDisplays();
                foreach (var disp in ids)
                {
                    // Keeps the applied main display, and keeps the applied second display only
                    // while it is enabled. For example, with used displays 0, 1 and 2, main 0 and
                    // second 2 enabled, only 1 is deactivated; with second disabled, 1 and 2 are.
                    if (disp != GlobalModelFields.Display.AppliedMainDisplayIndex && (!GlobalModelFields.Display.AppliedSecondDisplayEnabled || disp != GlobalModelFields.Display.AppliedSecondDisplayIndex))
                        DisplayActivating.Instance.DeactivateDisplay(disp);
                }
            }
            catch (System.Exception e)
            {
                // Any failure stops the loop and is only logged, along with whether
                // DisplayActivating.Instance was null, so the caller continues.
                Log.Error($"DeactivateUnusedDisplays {DisplayActivating.Instance == null} {e}");
            }
        }
    }
}
