// Namespaces that FruitSlotMain and SReadyFruit import without using any type of them.
namespace SolreTec.Common.SharedClasses
{
}

namespace SolreTec.DefaultGame.Login
{
}

namespace FruitSlots._SRC.Data.Events
{
}
