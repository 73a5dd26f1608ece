// A namespace that TestBotMain imports without using any type of it.
namespace org.ElvoMex.Core.Serialization
{
}
