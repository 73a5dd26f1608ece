// Namespaces that ASPPiggyBase imports without using any type of them.
namespace org.ElvoMex.UI
{
}

namespace org.ElvoMex.UI.Util
{
}
