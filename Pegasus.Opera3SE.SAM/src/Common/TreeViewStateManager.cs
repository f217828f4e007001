/*
 * Holds one static flag, initially true, saying whether the tree is enabled; one method reads it,
 * the other overwrites it.
 */
namespace Pegasus.Opera3SE.SAM.Common
{
    public static class TreeViewStateManager
    {
        public static bool IsTreeEnabled()
        {
            return IsEnabled;
        }

        public static void SetTreeIsEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        static bool IsEnabled { get; set; } = true;
    }
}
