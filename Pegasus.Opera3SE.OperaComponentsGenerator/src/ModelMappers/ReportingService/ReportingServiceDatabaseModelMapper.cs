/*
 * Fills a ReportingServiceDatabaseModel for the generator in three stages, each a BuildModel
 * overload that changes the model it is given and returns that same instance. The MetadataDatabase
 * stage sets names, namespaces, route parameters and OData routing text, then builds TableModels
 * through GetTableModels. The DDTableModel stage adds a DbSet, same-database joins and
 * field-required joins for one table. The ReportingServiceTableModel stage adds the OData
 * controller entry and the calculated and hidden fields for one built table.
 */
using System.Linq;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;
using Pegasus.Opera3SE.OperaComponentsGenerator.Models.ReportingService;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ModelMappers.ReportingService
{
  internal class ReportingServiceDatabaseModelMapper : CoreMapper
  {
    public ReportingServiceDatabaseModel BuildModel(MetadataDatabase database, ReportingServiceDatabaseModel model)
    {
      model.Namespace                        = ReportingServicePaths.Namespaces.ReportingORMContext(database.Name);
      model.EntitiesNamespace                = ReportingServicePaths.Namespaces.ReportingORMModel(database.Name);
      model.ContextClassName                 = database.Name + "Context";
      model.ContextGetMethodName             = "Get" + model.ContextClassName;
      model.ContextCommandListenerClassName  = database.Name + "ContextCommandListener";
      model.ContextGetMethodResultType       = model.ContextGetMethodName + "Result";
      model.DatabaseName                     = database.Name;

      model.CacheKeyFactoryClassName         = database.Name + "ModelCacheKeyFactory";

      foreach (string identifier in database.DatabaseIdentifiers)
      {
        // Any identifier other than exactly "SystemId" becomes a CompanyId parameter.
        ReportingServiceDatabaseParameterTypes parameterType = ReportingServiceDatabaseParameterTypes.CompanyId;
        if (identifier == "SystemId")
        {
          parameterType                      = ReportingServiceDatabaseParameterTypes.SystemId;
        }
        model.Parameters.Add(parameterType, new ReportingServiceDatabaseParameterModel("string", parameterType.ToString()));
      }
      // UserRoles is added after the database identifiers and has the array type UserRoleTypes[]
      // instead of string.
      model.Parameters.Add(ReportingServiceDatabaseParameterTypes.UserRoles, new ReportingServiceDatabaseParameterModel("UserRoleTypes[]", ReportingServiceDatabaseParameterTypes.UserRoles.ToString()));
      model.UserAccessRightsApply            = database.Name.ToUpper() == "COMPANY";
      // The route is the database name followed by one "{name}" segment per parameter from
      // ParametersMinusUserRole, joined with "/" and then passed through WithPrefix("/");
      // UserRoles is left out because roles are not part of the URL.
      model.ODataRoutingPath                 = database.Name + string.Join("/", model.ParametersMinusUserRole().Select(p => "{" + p.ToParameterName() + "}")).WithPrefix("/");

      // The name is upper-cased before comparing, so "Company" and "COMPANY" both take this
      // branch, which matches the UserAccessRightsApply test above.
      if (database.Name.ToUpper() == "COMPANY")
      {
        model.ODataRoutingPathDisplayText    = database.Name + "/[System id]/[Company id]/[item]";
        model.ODataRoutingExamplePrefix      = database.Name + "/0/Z";
      }
      else
      {
        model.ODataRoutingPathDisplayText    = database.Name + "/[item]";
        model.ODataRoutingExamplePrefix      = database.Name ?? "";
      }

      model.ODataRoutingName                 = database.Name;
      model.ODataContextNamespace            = ReportingServicePaths.Namespaces.ODataContext(database.Name);
      model.ODataContextModelBuilderClassName = database.Name + "ODataContextModelBuilder";

      model.TableModels                      = GetTableModels(database);
      
      return model;
    }

    public ReportingServiceDatabaseModel BuildModel(DDTableModel table, ReportingServiceDatabaseModel model)
    {
      var dbSetModelMapper             = new ReportingServiceDbSetModelMapper();
      model.DbSets.Add(dbSetModelMapper.BuildModel(table));

      var tableJoinModelMapper         = new ReportingServiceDatabaseTableJoinModelMapper();
      // Only joins whose JoinTable equals this table's name and that do not cross databases are
      // added.
      foreach (DDTableJoinModel tableJoinModel in table.Joins.Where(j => j[TableJoinElement.JoinTable].Value == table[TableElement.TableName].Value && !j.IsInterDatabaseJoin()))
      {
        model.Joins.Add(tableJoinModelMapper.BuildModel(table, tableJoinModel));
      }

      var fieldRequiredJoinsModelMapper = new ReportingServiceFieldRequiredJoinsModelMapper();
      // Only fields whose Hidden value is exactly "Yes" are skipped; the parameters of each
      // "Getter" complex method on the remaining fields feed the required joins.
      foreach (DDComplexFieldValueModel fcv in table.Fields.Where(f => f[FieldElement.Hidden].Value != "Yes").SelectMany(f => f.ComplexValues))
      {
        foreach (DDComplexMethodModel getMethod in fcv.ComplexMethods.Where(m => m[ComplexMethodElement.Method].Value == "Getter"))
        {
          foreach (DDComplexMethodParameterModel parameter in getMethod.Parameters)
          {
            fieldRequiredJoinsModelMapper.BuildModel(parameter, model.RequiredFieldJoins);
            // A single mapper instance serves every parameter, so its feedback is copied after
            // each call.
            CopyFeedbackFrom(fieldRequiredJoinsModelMapper);
          }
        }
      }

      return model;
    }

    public ReportingServiceDatabaseModel BuildModel(ReportingServiceTableModel table, ReportingServiceDatabaseModel model)
    {
      // Appending a space and then removing "Controller " strips only a trailing "Controller":
      // "CustomerController" becomes "CustomerController " and then "Customer", while a name
      // without that suffix keeps its text.
      model.ODataControllers.Add(new System.Collections.Generic.KeyValuePair<string, string>(table.TableCaption, (table.ODataControllerName + " ").Replace("Controller ", string.Empty)));

      var calculatedFieldMapper        = new ReportingServiceDatabaseCalculatedFieldModelMapper();
      foreach (ReportingServiceFieldModel field in table.Fields.Where(f => f.FieldType == ReportingServiceFieldModel.FieldTypes.CalculatedField))
      {
        model.CalculatedFields.Add(calculatedFieldMapper.BuildModel(field));
      }

      var hiddenFieldMapper            = new ReportingServiceDatabaseHiddenFieldModelMapper();
      // Hidden calculated fields are left out here because the loop above already adds them to
      // CalculatedFields.
      foreach (ReportingServiceFieldModel field in table.Fields.Where(f => f.IsHidden && f.FieldType != ReportingServiceFieldModel.FieldTypes.CalculatedField))
      {
        model.HiddenFields.Add(hiddenFieldMapper.BuildModel(table, field));
      }

      return model;
    }

    /// <summary>
    /// Loads the definition of each table in the database, with names ordered by the default string
    /// comparer, and maps each one with a new ReportingServiceTableModelMapper.
    /// </summary>
    private System.Collections.Generic.List<ReportingServiceTableModel> GetTableModels(MetadataDatabase database)
    {
      var result                       = new System.Collections.Generic.List<ReportingServiceTableModel>();

      foreach (string tableName in DataDictHelper.GetTableList(database.Name).OrderBy(t => t))
      {
        DDTableModel table             = DataDictHelper.LoadTableDefinition(database.Name, tableName, false, null);
        var mapper                     = new ReportingServiceTableModelMapper();

       result.Add(mapper.BuildModel(table));
      }

      return result;
    }
  }
}
