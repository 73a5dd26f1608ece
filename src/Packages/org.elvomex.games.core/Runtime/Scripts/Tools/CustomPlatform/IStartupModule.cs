using org.ElvoMex.Tools.TextLang;
using SolreTec.Common.RenriVio;

namespace org.ElvoMex.Tools.CustomPlatform
{
    // The platform's part of Startup: services and settings that differ between builds.
    public interface IStartupModule
    {
        InitTextService CreateInitTextService();

        void InitLight();

        GamePrefabsHolder GetGamePrefabsHolder();

        void InitAll();

        void InitGameSettings();

        ITokenService GetTokenService(string debugToken);
    }
}
