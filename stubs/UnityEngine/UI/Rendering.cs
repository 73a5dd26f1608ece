// Stand-in for Unity's render-pipeline settings (nothing is rendered): no pipeline asset is in
// use, as with the built-in renderer.
namespace UnityEngine.Rendering
{
    public abstract class RenderPipelineAsset : ScriptableObject
    {
    }

    public static class GraphicsSettings
    {
        public static RenderPipelineAsset currentRenderPipeline => null;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class UniversalRenderPipelineAsset : RenderPipelineAsset
    {
        public bool gpuResidentDrawerEnableOcclusionCullingInCameras { get; set; }
    }
}
