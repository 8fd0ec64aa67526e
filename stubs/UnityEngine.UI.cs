// Stand-in for the engine's UI namespace. playerManager.cs imports it and calls nothing in it; this
// one empty type is what lets the import resolve.
namespace UnityEngine.UI
{
    internal class Placeholder
    {
    }
}
