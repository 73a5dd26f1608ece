// Namespaces that ASPRocketBase and the player contexts import without using any type of them.
namespace ZalmeNo.Common
{
}

namespace SolreTec.RocketGame.DemoInternal
{
}

namespace RocketGame.Storage
{
}
