using System;
using System.Windows.Media;

namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// One service log entry (Config.GetEventLogs), with the colours it is shown in.
    /// </summary>
    public class ServiceLogModel
    {
        public int Id { get; set; }
        public DateTime EventLoggedAt { get; set; }
        public string Level { get; set; }
        public string Logger { get; set; }
        public string Message { get; set; }
        public string Keys { get; set; }
        public string Exception { get; set; }
        public Brush SolidColorBackground { get; set; }
        public Brush SolidColorForground { get; set; }
    }
}
