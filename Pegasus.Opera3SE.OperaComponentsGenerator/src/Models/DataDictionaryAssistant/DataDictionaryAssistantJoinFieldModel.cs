/*
 * Describes one field pairing in a join: the join type and value on the child side and on the
 * parent side, tagged with database and class name.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class DataDictionaryAssistantJoinFieldModel 
    {
        public string Database { get; set; }
        public string ClassName { get; set; }
        public string ChildJoinType { get; set; }
        public string ChildValue { get; set; }
        public string ParentJoinType { get; set; }
        public string ParentValue { get; set; }
    }
}
