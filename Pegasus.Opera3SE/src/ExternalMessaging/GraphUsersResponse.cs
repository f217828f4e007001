/*
 * Deserialization shape for a Graph users query. Transport_MSGraph takes the id of the first user
 * in the list and uses it as the account that sends mail.
 */
namespace Pegasus.Opera3SE.ExternalMessaging
{
    public class GraphUsersResponse
    {
        public string odatacontext { get; set; }
        /// <summary>
        /// Maps the JSON "value" array onto Users; callers check it for null and for an empty array
        /// before indexing it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("value")]
        public User[] Users { get;set;  }

        public class User
        {
            public string[] businessPhones { get; set; }
            public string displayName { get; set; }
            public string givenName { get; set; }
            public object jobTitle { get; set; }
            public string mail { get; set; }
            public object mobilePhone { get; set; }
            public object officeLocation { get; set; }
            public string preferredLanguage { get; set; }
            public string surname { get; set; }
            public string userPrincipalName { get; set; }
            public string id { get; set; }
        }
    }
}
