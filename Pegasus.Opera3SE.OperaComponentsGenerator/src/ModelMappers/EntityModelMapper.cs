/*
 * Builds an entity model from a table model. The model holds names, comments, a key lambda written
 * as text, and precision entries for fields with more than two decimals.
 */
using System.Linq;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers
{
    public class EntityModelMapper
    {
        public EntityModel BuildViewModel(TableModel table)
        {
            EntityModel model = new EntityModel()
            {
                SourceModel = table.FriendlyTableRowName,
                EntityModelName = table.FriendlyTableName,
                OperaTableName = table.OperaTableName,
                Comments = table.Comments,

                // Key
                EntityKeyExpression = GetEntityKeyExpression(table),
            };

            // Precision Fields
            EntityFieldPrecisionModelMapper precisionFieldMapper = new EntityFieldPrecisionModelMapper();
            // Fields with two or fewer decimals are skipped, so a field with 4 decimals gets an
            // entry while one with 2 does not.
            model.PrecisionFields = table.Fields.Where(f => f.FieldDecimals > 2).Select(f => precisionFieldMapper.BuildModel(f)).ToList();

            return model;
        }

        private string GetEntityKeyExpression(TableModel table)
        {
            string expression = string.Empty;
            // With no verbose key fields the expression stays empty.
            if (table.VerboseKeyFields.Length > 0)
            {
                var verboseKeys = string.Join(", ", table.VerboseKeyFields.Select(f => $"p.{f}"));
                // Example: keys Code and Branch give p => new { p.Code, p.Branch }, while a single
                // key Code gives p => p.Code.
                if(table.VerboseKeyFields.Length > 1)
                    expression = $"p => new {{ {verboseKeys} }}";
                else
                    expression = $"p => {verboseKeys}";
            }
            return expression;
        }
    }
}
