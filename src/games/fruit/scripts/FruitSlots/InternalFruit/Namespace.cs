// A namespace that FruitResponseHandlerModule imports without using any type of it.
namespace org.ElvoMex.Tools.Inner.Balance
{
}
