/*
 * Prepares the settings screen on entry: it hides loading and meta info, shows the selector,
 * refreshes the title labels, and fills the resolution and quality dropdowns. Any button press or
 * click in this state moves to Ready. A pressed button is saved under TransparentBtn so Ready can
 * replay it. The action registered through AddOne raises ConfirmSettings, the same event as
 * Ready's Play button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    /// <summary>
    /// Состояние настроек игры при загрузке.
    /// </summary>
    public class ScreenSettingsInitState : ScreenSettingsBaseState
    {
        /// <summary>
        /// Width-and-height key used to match Resolution entries against the priority list. Equals
        /// and GetHashCode use the same two values, so equal sizes hash alike.
        /// </summary>
        private class ResolutionKey
        {
            public int Width { get; }
            public int Height { get; }

            public ResolutionKey(int w, int h)
            {
                Width = w;
                Height = h;
            }

            public override bool Equals(object obj)
            {
                var other = obj as ResolutionKey;
                return other != null && Width == other.Width && Height == other.Height;
            }

            public override int GetHashCode()
            {
                return (Width, Height).GetHashCode();
            }
        }

        /// <inheritdoc />
        public override string StateName => "Init";
        
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public ScreenSettingsInitState()
        {
            AddEnter(Enter);
            // Registered with 10.0f; when it runs, it raises ConfirmSettings without any user
            // input.
            AddOne(AutoDisableScreenSettings, 10.0f);

            Bind("OnClickEvent", OnClickEvent);
            Bind<string>("OnBtn", OnBtn);
        }

        //---------------------------------------------------------------------
        #region PUBLIC METHODS
        //---------------------------------------------------------------------

        //---------------------------------------------------------------------
        #endregion

        //---------------------------------------------------------------------
        #region PRIVATE METHODS
        //---------------------------------------------------------------------

        private void Enter()
        {
            GlobalModelFields.Windows.LoadingWindow = false;
            GlobalModelFields.Windows.MetaInfoVisible = false;
            Model.Set("ScreenSelectorWindow", true);
            Model.Set("DisplayButtonVisible", GetMonitorsCount() > 1);
            
            // Assigning each property to itself reruns its setter, which writes the translated
            // window-mode and music titles for the current values.
            ScreenSettingsModel.Fullscreen = ScreenSettingsModel.Fullscreen; 
            ScreenSettingsModel.Music = ScreenSettingsModel.Music;
            Log.Info($"displays = {Display.displays.Length}");
            SetResolutionsDrop();
            SetQualityDrop();
        }

        private void OnBtn(string btn)
        {
            // Saved for ScreenSettingsReadyState.Enter, which passes it to its own OnBtn and then
            // clears it. This way the first press is acted on instead of only ending this state.
            Model.Set("TransparentBtn", btn);
            Parent.Change("Ready");
        }
        
        private void OnClickEvent()
        {
            Parent.Change("Ready");
        }

        private void AutoDisableScreenSettings()
        {
            Model.EventManager.Invoke("ConfirmSettings");
        }
        
        private void SetResolutionsDrop()
        {
            // 1. Приоритетный список. Соотношение 16:9.
            var priorityKeys = new List<ResolutionKey>
            {
                new ResolutionKey(1920, 1080),
                new ResolutionKey(1600, 900),
                new ResolutionKey(1280, 720),
                new ResolutionKey(2048, 1152),
                new ResolutionKey(2560, 1440),
                new ResolutionKey(3200, 1800),
                new ResolutionKey(3840, 2160),
            };

            var realW = Display.main.systemWidth;
            var realH = Display.main.systemHeight;
            var curKey = new ResolutionKey(realW, realH);
            
            // A desktop with fewer pixels than 1920x1080 moves to the front of the priority list.
            // For example, 1366x768 has 1,049,088 pixels, under 2,073,600, so it ranks first. A
            // size already in the list, such as 1600x900, is removed from its later slot first so
            // it appears only once.
            if (realW * realH < 1080 * 1920)
            {
                priorityKeys.RemoveAll(k => k.Equals(curKey));
                priorityKeys.Insert(0, curKey);
            }

            // 2. Фильтруем дубликаты по разрешению
            var uniqueKeys = new HashSet<string>();
            var filtered = new List<Resolution>();

            foreach (var r in Screen.resolutions)
            {
                // The key ignores refresh rate, so only the first mode of each size is kept.
                var key = r.width + "x" + r.height;
                if (uniqueKeys.Add(key)) 
                    filtered.Add(r);
            }

            // 3. Добавляем текущий размер рабочего стола, если его нет в списке
            bool exists = filtered.Any(r => r.width == realW && r.height == realH);
            // If the system list lacks the desktop size, it is added with a 60/1 refresh rate.
            if (!exists)
            {
                filtered.Add(new Resolution
                {
                    width = realW,
                    height = realH,
                    
                    refreshRateRatio = new RefreshRate { numerator = 60, denominator = 1 }
                });
            }

            // 4. Сортируем по приоритету
            filtered = filtered
                .OrderBy(r =>
                    { 
                        // Sizes in the priority list sort by their position in it. All other sizes
                        // get int.MaxValue and then sort among themselves by pixel area, smallest
                        // first; priority sizes all get 0 for that second key.
                        var idx = priorityKeys.FindIndex(x => x.Equals( new ResolutionKey(r.width, r.height)));
                        return idx >= 0 ? idx : int.MaxValue;
                    })
                .ThenBy(r => priorityKeys.FindIndex(x => x.Equals( new ResolutionKey(r.width, r.height))) < 0 
                    ? r.width * r.height 
                    : 0)
                .ToList();

            // 5. Формируем строки
            var tl = filtered.Select(r => $"{r.width}x{r.height}").ToList();

            // 6. Выбираем стандартное разрешение
            var standardResIndex = 0;

            Model.Set("ResolutionsOptions", tl);
            // Index 0 is selected, which is the highest-priority size found: the small desktop if
            // it was moved up, otherwise 1920x1080 when present.
            Model.Set("ResolutionsIndex", standardResIndex);
            Model.EventManager.Invoke("OnResolutionsRefresh");
        }
        
        private void SetQualityDrop()
        {
            var qualityNames = QualitySettings.names;
            var translatedQuality = new List<string>();

            foreach (var origName in qualityNames)
            {
                // Quality names become translation keys in lower case without spaces; for example,
                // "Very High" looks up app.screenSettings.veryhigh.
                var key = $"app.screenSettings.{origName.ToLower().Replace(" ", "")}";
                translatedQuality.Add(Text.Get(key));
            }

            Model.Set("QualityOptions", translatedQuality);
            // Options follow the order of QualitySettings.names, so the current level's index
            // selects the matching entry.
            Model.Set("QualityIndex", QualitySettings.GetQualityLevel());

            var pipeline = GraphicsSettings.currentRenderPipeline as UniversalRenderPipelineAsset;
            // Support requires the active pipeline to be a URP asset with occlusion culling in
            // cameras enabled; any other pipeline counts as unsupported.
            var supports = pipeline != null && pipeline.gpuResidentDrawerEnableOcclusionCullingInCameras;

            var useIntel = SystemInfo.graphicsDeviceName.ToLowerInvariant().Contains("intel") ||
                           SystemInfo.graphicsDeviceVendor.ToLowerInvariant().Contains("intel");
            
            // GPU culling is turned on only when it is supported and neither the device name nor
            // the vendor contains "intel". An Intel match shows the warning whether or not the
            // pipeline supports culling.
            ScreenSettingsModel.GPUCulling = !useIntel && supports;
            ScreenSettingsModel.GPUCullingWarning = useIntel;
            
            Model.EventManager.Invoke("OnQualityRefresh");
        }
        
        //---------------------------------------------------------------------
        #endregion
    }
}
