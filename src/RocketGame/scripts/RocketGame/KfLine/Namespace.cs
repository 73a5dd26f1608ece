// A namespace that KfLineController imports without using any type of it.
namespace MelsaTra.Core
{
}
