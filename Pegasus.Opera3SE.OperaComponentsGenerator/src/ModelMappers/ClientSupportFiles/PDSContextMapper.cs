/*
 * Builds the insert text for one row of the "dscntxts" table from a PDS context model. The context
 * name and caption are written as given, while the group and matching type are upper-cased. The
 * position goes in as a Numeric taken from the model's string value, and the caller's id is
 * written last. With no Memo fields, the output is one insert line.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ClientSupportFiles
{
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;

    internal class PDSContextMapper : CoreClientSupportFileMapper
    {
        public string BuildInsertStatement(int id, DDPDSContextModel model)
        {
            return GetInsertItem(
                "dscntxts",
                new[]
                {
                    new Field(Fields.ContextName, model[PDSContextElement.Name].Value, "Text"),
                    new Field(Fields.Caption, model[PDSContextElement.Caption].Value, "Text"),
                    new Field(Fields.Group, model[PDSContextElement.Group].Value.ToUpper(), "Text"),
                    new Field(Fields.Position, model[PDSContextElement.Position].Value, "Numeric"),
                    new Field(Fields.MatchingType, model[PDSContextElement.MatchingType].Value.ToUpper(), "Text"),
                    new Field(Fields.Id, id, "Numeric")
                });
        }

        /// <summary>
        /// All columns use the "dsc_" prefix except id.
        /// </summary>
        private static class Fields
        {
            public const string ContextName = "dsc_cntxt";
            public const string Caption = "dsc_cap";
            public const string Group = "dsc_grp";
            public const string Position = "dsc_posn";
            public const string MatchingType = "dsc_match";
            public const string Id = "id";
        }
    }
}
