/*
 * Gives the data dictionary a fixed description of one company table: module, caption and table
 * name as constants, both availability flags false, a lazily built field list and a list of joins.
 * The constructor keeps a reference to the owning database. Joins are added through the internal
 * AddJoin, and Joins, ParentJoins and ChildJoins all read that one list. ParentJoins and
 * ChildJoins differ only in which end of each join must be this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Core = Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using CompanyModels = Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class AccodeTableModel : CompanyModels.IDataDictionaryTable
  {
    /// <summary>
    /// Left null by the constructor; the first read of Fields creates it and every later read
    /// reuses that list.
    /// </summary>
    private List<CompanyModels.IDataDictionaryField> _fields;
    private CompanyModels.IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Shared by Joins, ParentJoins and ChildJoins; only AddJoin writes to it.
    /// </summary>
    private List<CompanyModels.IDataDictionaryJoin> _joins = new List<CompanyModels.IDataDictionaryJoin>();

    internal AccodeTableModel(CompanyModels.IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// No null or duplicate check, so whatever is passed is kept and reported as is.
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
    /// The backing list is returned directly, so later AddJoin calls are visible through a
    /// collection taken earlier.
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
      get { return "ECB Code Conversions"; }
    }

    string CompanyModels.IDataDictionaryTable.TableName
    {
      get { return "accode"; }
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
    /// Public, unlike the explicit interface members, so it is readable on the concrete type as
    /// well.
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
        // Reference comparison against this instance; ToList snapshots the matches, so joins added
        // afterwards are missing from a result already handed out.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<CompanyModels.IDataDictionaryJoin> CompanyModels.IDataDictionaryTable.ChildJoins
    {
      get
      {
        // Same filter with ParentTable; joins where this table is on neither side are dropped from
        // both views.
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    #region Field Initalisation
    private void InitialiseFieldList()
    {
      // Ten fields in column-name order, each passed a name, the same label twice and a data type;
      // the last four are the shared datecreated, datemodified, id and state columns.
      _fields = new List<CompanyModels.IDataDictionaryField>
      {
        new Core.DataDictionaryAssistantField("av_bksoft", "Banking Software", "Banking Software", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("av_from", "Code to Convert From", "Code to Convert From", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("av_func", "Function Code", "Function Code", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("av_parm", "Parameter ID", "Parameter ID", CompanyModels.FieldDataTypes.Int),
        new Core.DataDictionaryAssistantField("av_part", "Component ID", "Component ID", CompanyModels.FieldDataTypes.Int),
        new Core.DataDictionaryAssistantField("av_to", "Code to Convert To", "Code to Convert To", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CompanyModels.FieldDataTypes.Date),
        new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CompanyModels.FieldDataTypes.Date),
        new Core.DataDictionaryAssistantField("id", "Id", "Id", CompanyModels.FieldDataTypes.Guid),
        new Core.DataDictionaryAssistantField("state", "State", "State", CompanyModels.FieldDataTypes.Memo),
      };
    }
    #endregion
  }
}
