/*
 * Builds the insert text for one row of the "module" table from a module model. The module id is
 * written as Numeric, and the code, name, command id and reporter command id as Text. No field is
 * Memo, so the output is always a single insert line with no replace statements.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    public class ModuleMapper : CoreClientSupportFileMapper
    {
        public string BuildInsertStatement(int moduleId, DDModuleModel model)
        {
            return GetInsertItem("module", new[]
            {
                new Field(Fields.ModuleId, moduleId, "Numeric"),
                new Field(Fields.ModuleCode, model[ModuleElement.Code].Value, "Text"),
                new Field(Fields.Name, model[ModuleElement.Name].Value, "Text"),
                new Field(Fields.CommandId, model[ModuleElement.CommandId].Value, "Text"),
                new Field(Fields.ReporterCommandId, model[ModuleElement.ReporterCommandId].Value, "Text")
            });
        }

        private static class Fields
        {
            public const string ModuleId = "moduleid";
            public const string ModuleCode = "modulecode";
            public const string Name = "name";
            public const string CommandId = "commandid";
            /// <summary>
            /// The reporter command id column uses the shorter name "repcommandid".
            /// </summary>
            public const string ReporterCommandId = "repcommandid";
        }
    }
}
