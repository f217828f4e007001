/*
 * Names one join between a parent and a child table class, with its join type and the class names
 * of its join fields; FieldClassNames starts null.
 */
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class DataDictionaryAssistantJoinModel 
    {
        public string ClassName { get; set; }
        public string Database { get; set; }
        public string ParentTableClassName { get; set; }
        public string ChildTableClassName { get; set; }
        public List<string> FieldClassNames { get; set; }
        public string JoinType { get; set; }
    }
}
