/*
 * Declares a class with no fields, properties or methods of its own.
 */
namespace org.ElvoMex.ToolsWebGL
{
    public class WebPlatformService
    {
    }
}
