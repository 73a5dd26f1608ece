// A namespace that SLobbyInit and SLobbyReady import without using any type of it.
namespace SolreTec.Common.Tools.Services
{
}
