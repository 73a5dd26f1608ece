// Namespaces that PiggyResponseHandlerModule, HammerView and HammerHitAnimator import without using
// any type of them.
namespace SolreTec.Piggy.Models
{
}

namespace SolreTec.Piggy.Ui.Overlays
{
}

namespace SolreTec.Piggy.Views.Overlays
{
}
