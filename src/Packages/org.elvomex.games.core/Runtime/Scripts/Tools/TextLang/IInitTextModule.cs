namespace org.ElvoMex.Tools.TextLang
{
    // Sets the language, the translation tables and the text formatters.
    public interface IInitTextModule
    {
        void Init();
    }
}
