namespace org.ElvoMex.Tools.Internal
{
    // Where DataSaver keeps its data: files on desktop, PlayerPrefs on mobile.
    public interface IDataSaverModule
    {
        T Load<T>(string path);

        string LoadString(string path);

        void Save<T>(T data, string path);

        void SaveString(string data, string path);

        bool IsExists(string path);

        void Remove(string path);

        string CombineEndPoint(string dataPath, string fileName);

        bool IsExistsDirectory(string path);

        void CreateDirectory(string path);
    }
}
