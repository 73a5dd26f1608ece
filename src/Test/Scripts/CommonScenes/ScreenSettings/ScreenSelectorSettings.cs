/*
 * Holds screen, quality, GPU occlusion culling and music settings and keeps them in two stores.
 * One is a JSON file two directories above the data folder, written by Unity's JsonUtility. The
 * other is PlayerPrefs, which covers only width, height, quality, culling, fullscreen and music.
 * FirstSaveFileFromPrefs seeds the file from prefs when it is missing. ApplySettings pushes the
 * values into Unity, then writes both stores. The display and auto-quality fields travel only
 * through the JSON file.
 */
using System;
using System.IO;
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Internal;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    [Serializable]
    public class ScreenSelectorSettings
    {
        public const string ScreenFileName = "screen.settings";
        public const string KeyWidth = "width";
        public const string KeyHeight = "height";
        public const string KeyQuality = "quality";
        public const string KeyGPUCulling = "gpu_culling";
        public const string KeyFullscreen = "fullscreen";
        public const string KeyMusic = "music";

        /// <summary>
        /// The two ".." segments climb from the data folder to its grandparent directory.
        /// </summary>
        public static string PathToScreenFile => Path.Combine(Application.dataPath, "..", "..", ScreenFileName);
        public int Width;
        public int Height;
        public int Quality;
        public bool GPUCulling;
        public bool Fullscreen;
        public bool Music;
        
        public bool EnableSecondDisplay;
        public int DisplayMain;
        public int DisplaySecond;

        public bool BlockAutoQuality;

        public static bool FileExists()
        {
            return DataSaver.IsExists(PathToScreenFile);
        }

        public static ScreenSelectorSettings LoadFile()
        {
            if (FileExists())
            {
                try
                {
                    // JsonUtility fills the public fields, and keys absent from the file keep
                    // their field defaults.
                    return JsonUtility.FromJson<ScreenSelectorSettings>(File.ReadAllText(PathToScreenFile));
                }
                catch (Exception ex)
                {
                    Log.Error($"Fail to load screenSelector file: {ex.Message}\n{ex.StackTrace}");
                }
            }
            // Returns null both when the file is missing and when reading or parsing fails, so
            // callers must handle null.
            return null;
        }

        public void SaveFile()
        {
            try
            {
                // Write failures are logged and swallowed, so callers get no signal.
                File.WriteAllText(PathToScreenFile, JsonUtility.ToJson(this));
            }
            catch (Exception ex)
            {
                Log.Error($"Fail to save screen selector: {ex.Message}\n{ex.StackTrace}");
            }
        }

        public void SavePrefsSettings()
        {
            PlayerPrefs.SetInt(KeyWidth, Width);
            PlayerPrefs.SetInt(KeyHeight, Height);
            PlayerPrefs.SetInt(KeyQuality, Quality);
            // Booleans are stored as 1 or 0 because PlayerPrefs has no bool type.
            PlayerPrefs.SetInt(KeyGPUCulling, GPUCulling ? 1 : 0);
            PlayerPrefs.SetInt(KeyFullscreen, Fullscreen ? 1 : 0);
            PlayerPrefs.SetInt(KeyMusic, Music ? 1 : 0);
            PlayerPrefs.Save();
        }

        public void LoadPrefs()
        {
            // Where no pref was saved, the current screen size and quality level serve as
            // defaults.
            Width = PlayerPrefs.GetInt(KeyWidth, Screen.width);
            Height = PlayerPrefs.GetInt(KeyHeight, Screen.height);
            Quality = PlayerPrefs.GetInt(KeyQuality, QualitySettings.GetQualityLevel());
            UniversalRenderPipelineAsset asset = GraphicsSettings.currentRenderPipeline as UniversalRenderPipelineAsset;
            var hasAssetTrueGPUCulling = asset != null && asset.gpuResidentDrawerEnableOcclusionCullingInCameras;
            var hasIntelGraphics = SystemInfo.graphicsDeviceName.ToLowerInvariant().Contains("intel") ||
                                   SystemInfo.graphicsDeviceVendor.ToLowerInvariant().Contains("intel");
            // Culling defaults to on only when the current URP asset has occlusion culling enabled
            // and neither the device name nor the vendor contains "intel". For example, an Intel
            // vendor gives a default of 0, meaning off. A stored pref always overrides this
            // default.
            GPUCulling = PlayerPrefs.GetInt(KeyGPUCulling, (!hasIntelGraphics & hasAssetTrueGPUCulling) ? 1 : 0) == 1;
            Fullscreen = PlayerPrefs.GetInt(KeyFullscreen, Screen.fullScreen ? 1 : 0) == 1;
            // Music defaults to off when no pref exists.
            Music = PlayerPrefs.GetInt(KeyMusic, 0) == 1;
        }

        public static void FirstSaveFileFromPrefs()
        {
            if (!FileExists())
            {
                var s = new ScreenSelectorSettings();
                s.LoadPrefs();
                s.SaveFile();
            }
        }

        public void ApplySettings()
        {
            Screen.SetResolution(Width, Height, Fullscreen);
            QualitySettings.SetQualityLevel(Quality);
            
            var asset = GraphicsSettings.currentRenderPipeline as UniversalRenderPipelineAsset;
            // When the active pipeline is not a URP asset, the culling value is kept but not
            // applied.
            if (asset != null)
            {
                asset.gpuResidentDrawerEnableOcclusionCullingInCameras = GPUCulling;
            }
            ScreenSettingsModel.Music = Music;
            SaveFile();
            // Both stores are written after applying, so the file and prefs match what was set.
            SavePrefsSettings();
        }

        public void SaveToModel()
        {
        }

        public override string ToString()
        {
            return $"{nameof(Width)}: {Width}, " +
                   $"{nameof(Height)}: {Height}, " +
                   $"{nameof(Quality)}: {Quality}, " +
                   $"{nameof(Fullscreen)}: {Fullscreen}, " +
                   $"{nameof(Music)}: {Music}, " +
                   $"{nameof(EnableSecondDisplay)}: {EnableSecondDisplay}, " +
                   $"{nameof(DisplayMain)}: {DisplayMain}, " +
                   $"{nameof(DisplaySecond)}: {DisplaySecond}";
        }
    }
}
