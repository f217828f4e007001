/*
 * Supplies the data dictionary with the description of a single company table: constant module,
 * caption and table name values, false for both availability flags, its columns and its joins. The
 * owning database arrives through the constructor, and joins are attached afterwards with the
 * internal AddJoin. The interface members then read that state. Fields is filled lazily on its
 * first access, while ParentJoins and ChildJoins each select from the same join list according to
 * which end of the join refers to this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Core = Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using CompanyModels = Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class AbsoftTableModel : CompanyModels.IDataDictionaryTable
  {
    /// <summary>
    /// Null until Fields is first read; InitialiseFieldList then fills it once and later reads
    /// reuse it.
    /// </summary>
    private List<CompanyModels.IDataDictionaryField> _fields;
    private CompanyModels.IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Single store for joins in both directions; the parent and child views are derived from it on
    /// each call.
    /// </summary>
    private List<CompanyModels.IDataDictionaryJoin> _joins = new List<CompanyModels.IDataDictionaryJoin>();

    internal AbsoftTableModel(CompanyModels.IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Appends without checking, so duplicates and nulls are kept as given.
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
    /// Exposes the live list, not a copy, so joins added after this call are visible through the
    /// returned collection.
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
      get { return "ECB Software Names"; }
    }

    string CompanyModels.IDataDictionaryTable.TableName
    {
      get { return "absoft"; }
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
    /// Public, while the other members here are explicit interface implementations reachable only
    /// through the interface.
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
        // Selects joins where ChildTable is this very instance (reference comparison) and copies
        // them with ToList, so the result does not change when AddJoin runs later.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<CompanyModels.IDataDictionaryJoin> CompanyModels.IDataDictionaryTable.ChildJoins
    {
      get
      {
        // Mirror of ParentJoins with ParentTable as the test; a join naming this table on both
        // sides would appear in both views.
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    #region Field Initalisation
    private void InitialiseFieldList()
    {
      // Eleven fields listed alphabetically by column name, each given a label repeated twice and
      // a data type.
      _fields = new List<CompanyModels.IDataDictionaryField>
      {
        new Core.DataDictionaryAssistantField("aw_bksoft", "Software Code", "Software Code", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("aw_bsname", "Software Name", "Software Name", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("aw_dos", "DOS Compatible Flag", "DOS Compatible Flag", CompanyModels.FieldDataTypes.Logical),
        new Core.DataDictionaryAssistantField("aw_swpath1", "File Location 1", "File Location 1", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("aw_swpath2", "File Location 2", "File Location 2", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("aw_swpath3", "File Location 3", "File Location 3", CompanyModels.FieldDataTypes.Char),
        new Core.DataDictionaryAssistantField("aw_win", "Windows Compat. Flag", "Windows Compat. Flag", CompanyModels.FieldDataTypes.Logical),
        new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CompanyModels.FieldDataTypes.Date),
        new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CompanyModels.FieldDataTypes.Date),
        new Core.DataDictionaryAssistantField("id", "Id", "Id", CompanyModels.FieldDataTypes.Guid),
        new Core.DataDictionaryAssistantField("state", "State", "State", CompanyModels.FieldDataTypes.Memo),
      };
    }
    #endregion
  }
}
