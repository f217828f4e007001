/*
 * Shape for deserializing the JSON error that Graph returns from sendMail; Transport_MSGraph reads
 * error.message from it.
 */
namespace Pegasus.Opera3SE.ExternalMessaging
{
    class GraphSendMailErrorResponse
    {
        
        public Error error;
        public class Error
        {
            public string code { get; set; }
            public string message { get; set; }
        }
    }
}
