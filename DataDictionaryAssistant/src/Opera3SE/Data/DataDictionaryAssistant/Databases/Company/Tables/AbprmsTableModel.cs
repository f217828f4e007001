/*
 * Describes one company table to the data dictionary through the IDataDictionaryTable interface:
 * fixed module, caption and table name strings, two availability flags, a field list and the joins
 * to other tables. The constructor stores the owning database, and code in the same assembly
 * registers joins through AddJoin. Fields builds its list on first read. ParentJoins and
 * ChildJoins both filter the one join list by which side of each join is this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Core = Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using CompanyModels = Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class AbprmsTableModel : CompanyModels.IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until the first read of Fields calls InitialiseFieldList; after that the same
    /// list is reused.
    /// </summary>
    private List<CompanyModels.IDataDictionaryField> _fields;
    private CompanyModels.IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds every join registered through AddJoin, whichever side this table is on.
    /// </summary>
    private List<CompanyModels.IDataDictionaryJoin> _joins = new List<CompanyModels.IDataDictionaryJoin>();

    internal AbprmsTableModel(CompanyModels.IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Appends with no null or duplicate check, so a join added twice shows up twice in Joins and
    /// in the filtered views.
    /// </summary>
    internal void AddJoin(CompanyModels.IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    CompanyModels.IDataDictionaryDatabase CompanyModels.IDataDictionaryTable.Database
    {
      get
      {
        return _database;
      }
    }

    /// <summary>
    /// Returns the backing list itself rather than a copy, so a collection taken here also shows
    /// joins added later.
    /// </summary>
    IReadOnlyCollection<CompanyModels.IDataDictionaryJoin> CompanyModels.IDataDictionaryTable.Joins
    {
      get
      {
        return _joins;
      }
    }

    string CompanyModels.IDataDictionaryTable.Module
    {
      get { return "Cashbook"; }
    }
    string CompanyModels.IDataDictionaryTable.ModuleShortCode
    {
      get { return "A"; }
    }

    string CompanyModels.IDataDictionaryTable.Caption
    {
      get { return "ECB Function Params"; }
    }

    string CompanyModels.IDataDictionaryTable.TableName
    {
      get { return "abprms"; }
    }

    bool CompanyModels.IDataDictionaryTable.IsAvailableInXRL
    {
      get { return false; }
    }

    bool CompanyModels.IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return false; }
    }

    /// <summary>
    /// Unlike the members above, this is public rather than an explicit interface implementation,
    /// so it can be read without casting to the interface.
    /// </summary>
    public IReadOnlyCollection<CompanyModels.IDataDictionaryField> Fields
    {
      get
      {
        if (_fields == null)
          InitialiseFieldList();
        return _fields.AsReadOnly();
      }
    }
    IReadOnlyCollection<CompanyModels.IDataDictionaryJoin> CompanyModels.IDataDictionaryTable.ParentJoins
    {
      get
      {
        // Matches joins whose child side is this instance, compared by reference. ToList takes a
        // snapshot, so joins added afterwards are absent from a collection already returned. A
        // join naming this table on neither side appears here and in ChildJoins not at all.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<CompanyModels.IDataDictionaryJoin> CompanyModels.IDataDictionaryTable.ChildJoins
    {
      get
      {
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    #region Field Initalisation
    private void InitialiseFieldList()
    {
      // Eleven fields in name order, each given a column name, the same label text twice and a
      // data type; datecreated, datemodified, id and state close the list.
      _fields = new List<CompanyModels.IDataDictionaryField>
      {
        new Core.DataDictionaryAssistantField("am_bksoft", "Banking Software", "Banking Software", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("am_func", "Function Code", "Function Code", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("am_name", "Parameter Name", "Parameter Name", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("am_parm", "Parameter ID", "Parameter ID", CompanyModels.FieldDataTypes.Int),
        new Core.DataDictionaryAssistantField("am_ptr", "Pointer Flag", "Pointer Flag", CompanyModels.FieldDataTypes.Logical),
        new Core.DataDictionaryAssistantField("am_retstru", "Return Struct. Flag", "Return Struct. Flag", CompanyModels.FieldDataTypes.Logical),
        new Core.DataDictionaryAssistantField("am_type", "Parameter Type", "Parameter Type", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CompanyModels.FieldDataTypes.Date),
        new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CompanyModels.FieldDataTypes.Date),
        new Core.DataDictionaryAssistantField("id", "Id", "Id", CompanyModels.FieldDataTypes.Guid),
        new Core.DataDictionaryAssistantField("state", "State", "State", CompanyModels.FieldDataTypes.Memo),
      };
    }
    #endregion
  }
}
