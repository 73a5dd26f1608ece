// Stand-in for Unity's upload and download handlers: the bytes a UnityWebRequest sends, and the
// bytes (and their UTF-8 text) it received.
using System.Text;

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        internal byte[] Data { get; set; }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            Data = data;
        }
    }

    public class DownloadHandler
    {
        internal byte[] Data { get; set; }

        public byte[] data => Data;

        public string text => Data == null ? null : Encoding.UTF8.GetString(Data);
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }
}
