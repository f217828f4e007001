namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
    using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;

    internal class DataDictionaryAssistantDataQueryModelMapper
    {
        public DataDictionaryAssistantDataQueryModel BuildModel(DDDataQueryModel dataQuery)
        {
            // ClassName comes from the verbose description plus "DataQueryModel". Only the exact
            // value "Yes" counts as having a view, which gives "true" and the name from
            // GetSqlServerViewName. Any other value gives "false" and an empty view name, so
            // GetSqlServerViewName is never called for queries without a view.
            return new DataDictionaryAssistantDataQueryModel()
            {
                Database = dataQuery.ParentDatabase[DatabaseElement.Name].Value,
                ClassName = dataQuery[DataQueryElement.VerboseDescription].Value + "DataQueryModel",
                Name = dataQuery[DataQueryElement.Name].Value.ToDotNetLiteralValue("Text"),
                Module = dataQuery[DataQueryElement.Module].Value.ToDotNetLiteralValue("Text"),
                ModuleShortCode = Modules.GetModuleCodeFromName(dataQuery[DataQueryElement.Module].Value).ToDotNetLiteralValue("Text"),
                VerboseName = dataQuery[DataQueryElement.VerboseDescription].Value.ToDotNetLiteralValue("Text"),
                Caption = dataQuery[DataQueryElement.Caption].Value.ToDotNetLiteralValue("Text"),
                IsSQLServerViewCreated = (dataQuery[DataQueryElement.SQLServerViewCreated].Value == "Yes" ? "true" : "false").ToDotNetLiteralValue("Logical"),
                SQLServerViewName = (dataQuery[DataQueryElement.SQLServerViewCreated].Value == "Yes" ? dataQuery.GetSqlServerViewName() : string.Empty).ToDotNetLiteralValue("Text")
            };
        }
    }
}
