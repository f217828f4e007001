/*
 * Builds the DbSet model for one data-dictionary table by copying its DbSet and entity names and
 * mapping each update key field to a key field model.
 */
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
  internal class ReportingServiceDbSetModelMapper
  {
    public ReportingServiceDbSetModel BuildModel(DDTableModel table)
    {
      var model               = new ReportingServiceDbSetModel();
      model.DbSetName         = table[TableElement.DbSetName].Value;
      model.EntityName        = table[TableElement.EntityName].Value;
      var fieldModelMapper    = new ReportingServiceTableKeyFieldModelMapper();
      foreach (string keyField in table.UpdateKeyFields)
      {
        DDFieldModel field    = table.Fields.FirstOrDefault(f => f[FieldElement.FieldName].Value == keyField);
        // A key name with no matching field is skipped without any message, but the count passed
        // on is still the full UpdateKeyFields length, including the skipped names.
        if ((object)field != null)
        {
          model.KeyFields.Add(fieldModelMapper.BuildModel(field, table.UpdateKeyFields.Length));
        }
      }
      
      return model;
    }
  }
}
