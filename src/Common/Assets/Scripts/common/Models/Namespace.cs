// A namespace that the common response handler modules import without using any type of it.
namespace SolreTec.Common.Internal.Models
{
}
