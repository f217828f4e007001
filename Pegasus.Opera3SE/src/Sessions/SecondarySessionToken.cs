/*
 * Holds a pair of generated values, offered as Credentials joined by a pipe, for a secondary
 * session of a parent session; Claim binds the token to the first secondary session id it is given
 * and refuses every later one.
 */
namespace Pegasus.Opera3SE.Sessions
{
    internal class SecondarySessionToken
    {
        public string Data1 { get; private set; }

        public string Data2 { get; private set; }

        public string ParentSessionId { get; private set; }

        public string SecondarySessionId { get; private set; }

        public string Credentials => $"{Data1}|{Data2}";


        public SecondarySessionToken(string parentSessionId)
        {
            Data1 = Utils.TaggedGuid("sst");
            Data2 = Utils.TaggedGuid("chk");
            ParentSessionId = parentSessionId;
        }

        public bool Claim(string secondarySessionId)
        {
            if (SecondarySessionId == null)
            {
                SecondarySessionId = secondarySessionId;
                return true;
            }
            return false;
        }




    }
}
