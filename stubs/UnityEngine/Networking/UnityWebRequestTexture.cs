// Stand-in for Unity's texture download (UnityWebRequestTexture, DownloadHandlerTexture): the
// bytes are fetched for real, and the texture is a blank one (images are not decoded headless).
namespace UnityEngine.Networking
{
    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerTexture() };
        }
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        private Texture2D _texture;

        public static Texture2D GetContent(UnityWebRequest www)
        {
            var handler = (DownloadHandlerTexture)www.downloadHandler;
            // Always a blank 2x2 texture; Unity decodes the downloaded image.
            return handler._texture ??= new Texture2D(2, 2, TextureFormat.RGBA32, false, false);
        }
    }
}
