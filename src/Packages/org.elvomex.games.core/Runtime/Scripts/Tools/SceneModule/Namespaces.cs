// Namespaces that CommonUtils imports without using any type of them.
namespace org.ElvoMex.Tools.SceneModule
{
}

namespace org.ElvoMex.Tools.SceneModule.ConcreteModules.FSM
{
}
