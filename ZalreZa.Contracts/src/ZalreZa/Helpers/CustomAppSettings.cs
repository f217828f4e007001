/*
 * Holds a configurable page size, which defaults to 10000 when unset.
 */
namespace ZalreZa.Helpers
{
    public class CustomAppSettings
    {
        public int CustomPageSize { get; set; } = 10000;
    }
}
