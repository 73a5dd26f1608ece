// Namespaces that ASPRocketBase and the Rocket player contexts import without using any type of them.
namespace org.ElvoMex.Common.Input
{
}

namespace org.ElvoMex.Common.Util
{
}
