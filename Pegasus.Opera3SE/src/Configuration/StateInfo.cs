/*
 * Simple value holder for a state code, its description and an open flag.
 */
namespace Pegasus.Opera3SE.Configuration
{
    public struct StateInfo
    {
        public string State { get; set; }
        public string Description { get; set; }
        public bool IsOpen { get; set; }
    }
}
