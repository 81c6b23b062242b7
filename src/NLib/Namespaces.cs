// Namespaces that the game imports without using anything from them: one placeholder each.

namespace NLib.Utils
{
    internal static class UtilsPlaceholder
    {
    }
}

namespace NLib.Extension
{
    internal static class ExtensionPlaceholder
    {
    }
}

namespace NLib.Situation
{
    internal static class SituationPlaceholder
    {
    }
}

namespace GameSystem
{
    internal static class GameSystemPlaceholder
    {
    }
}

namespace Stores
{
    internal static class StoresPlaceholder
    {
    }
}
