using System;

namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// Date range of the service log entries to fetch.
    /// </summary>
    public class ServiceLogViewFilterModel
    {
        public DateTime LogFrom { get; set; }
        public DateTime LogTo { get; set; }
    }
}
