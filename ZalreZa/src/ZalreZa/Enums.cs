namespace ZalreZa
{
    /// <summary>
    /// Written for this build (no file held it): the holder of shared enumerations that the stock
    /// models import with "using static ZalreZa.Enums". They use none of its members.
    /// </summary>
    public static class Enums
    {
    }
}
