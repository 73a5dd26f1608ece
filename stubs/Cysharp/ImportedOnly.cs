// Stand-in for UniTask's namespace Cysharp.Threading.Tasks, which the code imports without using
// any of its types: a namespace exists for a referencing assembly only when it holds a type.
namespace Cysharp.Threading.Tasks
{
    internal static class ImportedOnly
    {
    }
}
