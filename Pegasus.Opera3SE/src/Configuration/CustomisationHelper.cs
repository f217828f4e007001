namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// The forced report locations FileAreas.GetAreaPath knows: the standard designs or the custom ones
    /// </summary>
    internal static class CustomisationHelper
    {
        internal const string STANDARD = "Standard";
        internal const string CUSTOM = "Custom";
    }
}
