/*
 * Builds the model for one field pair inside a table join. Its class name extends the name of the
 * parent join with a number.
 */
namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.DataDictionaryAssistant
{
    using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
    using Pegasus.Opera3SE.DataDictionaryHelper.Models;
    using Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant;
    internal class DataDictionaryAssistantJoinFieldModelMapper
    {
        public DataDictionaryAssistantJoinFieldModel BuildModel(DDFieldJoinModel fieldJoin, int fieldNumber)
        {
            var model = new DataDictionaryAssistantJoinFieldModel();

            // Parent table, parent key field, child table and child key field are joined by
            // underscores, and fieldNumber is appended with no separator. Parent "A" key "K" and
            // child "B" key "L" with number 2 give "A_K_B_L2". The join types are copied raw,
            // while the values are converted as Text.
            model.ClassName = $"{fieldJoin.ParentJoin[TableJoinElement.ParentTable].Value}_{fieldJoin.ParentJoin[TableJoinElement.ParentUpdateKeyField].Value}_{fieldJoin.ParentJoin[TableJoinElement.ChildTable].Value}_{fieldJoin.ParentJoin[TableJoinElement.ChildUpdateKeyField].Value}{fieldNumber}";
            model.Database = fieldJoin.ParentJoin.ParentDatabase[DatabaseElement.Name].Value;
            model.ParentJoinType = fieldJoin[FieldJoinElement.ParentType].Value;
            model.ParentValue = fieldJoin[FieldJoinElement.ParentValue].Value.ToDotNetLiteralValue("Text");
            model.ChildJoinType = fieldJoin[FieldJoinElement.ChildType].Value;
            model.ChildValue = fieldJoin[FieldJoinElement.ChildValue].Value.ToDotNetLiteralValue("Text");

            return model;
        }
    }
}
