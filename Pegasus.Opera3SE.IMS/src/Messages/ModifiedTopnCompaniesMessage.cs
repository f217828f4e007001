/*
 * Lists company entries as string triples in a list that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.IMS.Messages
{
    [Serializable]
    public class ModifiedTopnCompaniesMessage : MessageBase
    {
        public ModifiedTopnCompaniesMessage()
        {
            TypeDescription = GetType().FullName;
            ModifiedTopnCompanies = new List<Tuple<string, string, string>>();
        }

        public List<Tuple<string, string, string>> ModifiedTopnCompanies { get; set; }

        /// <summary>
        /// Stored as Item1 = scode, Item2 = ccode, Item3 = cname; duplicate triples are kept.
        /// </summary>
        public void AddItem(string scode, string ccode, string cname)
        {
            ModifiedTopnCompanies.Add(new Tuple<string, string, string>(scode, ccode, cname));
        }
    }
}
