/*
 * Carries one notification's content; NotificationManager reads To, Subject and Message, and does
 * not read From or Parameters.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaDips.DipNotifications
{
    public class NotificationModel
    {
        public string To { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
    }
}
