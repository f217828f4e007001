// Tool for generate.py (not built into the server): writes the standard metadata layer, in the form 008's
// MetadataFolders reads and through 008's own models, from the live data dictionary the server already uses
// (007's DataDictionaryAssistant.dll, loaded as the server's helpers load it): its user roles, and each database's
// tables (name, caption, module, XRL and Reporting Services availability) with their fields (name, captions, type).
// Run: mono MetadataFromAssistant.exe <DataDictionaryAssistant.dll> <layer folder>, with 003's and 008's dlls on MONO_PATH.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;

public static class MetadataFromAssistant
{
    // The metadata's names of the eight FieldDataTypes values (the enum's other names are aliases of these).
    private static readonly string[] FieldTypes = { "Text", "Memo", "Date", "Logical", "Numeric", "Integer", "Small integer", "Time" };

    public static void Main(string[] args)
    {
        var assistant = (IDataDictionaryAssistant)Assembly.LoadFrom(args[0])
            .CreateInstance("Pegasus.Opera3SE.Data.DataDictionaryAssistant.DataDictionaryAssistant");
        DataDictHelper.SetLiveMetadataProject(args[1], "", false, true);

        var root = new DDDataDictionaryRootModel();
        root.LoadFromFile();
        foreach (var role in assistant.UserRoles.Values.OrderBy(r => r.Name))
        {
            var model = new DDUserRoleModel(root);
            model[UserRoleElement.Name].SetValue(role.Name);
            model[UserRoleElement.DisplayName].SetValue(role.DisplayName);
            model[UserRoleElement.AccessAllItems].SetValue(role.CanAccessAllItems ? "Yes" : "No");
            model[UserRoleElement.SQLServerRole].SetValue(role.IsSQLServerRole ? "Yes" : "No");
            model[UserRoleElement.Modules].SetValue(string.Join("|", role.Modules.Select(m => m.Name)));
            root.UserRoles.Add(model);
        }
        root.SaveToFile();

        foreach (var database in new[] { assistant.CompanyDatabase, assistant.SystemDatabase })
        {
            DataDictHelper.LoadDatabaseModel(database.Name, root).SaveToFile();
            foreach (var table in database.Tables())
            {
                var model = new DDTableModel(database.Name, table.TableName);
                model[TableElement.Caption].SetValue(table.Caption);
                model[TableElement.Module].SetValue(table.Module);
                model[TableElement.AvailableInXRL].SetValue(table.IsAvailableInXRL ? "Yes" : "No");
                model[TableElement.AvailableInReportingServices].SetValue(table.IsAvailableInReportingServices ? "Yes" : "No");
                foreach (var field in table.Fields)
                {
                    var fieldModel = new DDFieldModel(model);
                    fieldModel[FieldElement.FieldName].SetValue(field.FieldName);
                    fieldModel[FieldElement.FieldType].SetValue(FieldTypes[(int)field.DataType]);
                    fieldModel[FieldElement.Caption].SetValue(field.Caption);
                    if (field.ShortCaption != field.Caption)
                        fieldModel[FieldElement.ShortCaption].SetValue(field.ShortCaption);
                    model.Fields.Add(fieldModel);
                }
                model.SaveToFile();
            }
        }
    }
}
