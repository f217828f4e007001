/*
 * Describes the Job Costing table "jview" for the data dictionary, with fixed names, captions and
 * flags, and keeps it out of XRL and Reporting Services. Its field list is built on the first read
 * of Fields and kept afterwards. Joins are pushed in through AddJoin by code in the same assembly
 * and held in one list. ParentJoins and ChildJoins filter that list by whether this instance is a
 * join's child or its parent table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cor = Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using dict = Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class JviewTableModel : cor.IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read, then holds the fourteen fields for the life of the
    /// object.
    /// </summary>
    private List<cor.IDataDictionaryField> _fields;
    private cor.IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins in both directions; nothing here checks for duplicates, so a join added twice is
    /// listed twice.
    /// </summary>
    private List<cor.IDataDictionaryJoin> _joins = new List<cor.IDataDictionaryJoin>();

    internal JviewTableModel(cor.IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    #region IDataDictionaryTable interface members

    cor.IDataDictionaryDatabase cor.IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    /// <summary>
    /// Later additions show through Joins at once, since Joins hands out this same list.
    /// </summary>
    internal void AddJoin(cor.IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    IReadOnlyCollection<cor.IDataDictionaryJoin> cor.IDataDictionaryTable.Joins
    {
      get { return _joins; }
    }

    string cor.IDataDictionaryTable.Module
    {
      get { return "Job Costing"; }
    }

    string cor.IDataDictionaryTable.ModuleShortCode
    {
      get { return "J"; }
    }

    string cor.IDataDictionaryTable.Caption
    {
      get { return "Job Costing Views"; }
    }

    string cor.IDataDictionaryTable.TableName
    {
      get { return "jview"; }
    }

    bool cor.IDataDictionaryTable.IsAvailableInXRL
    {
      get { return false; }
    }

    bool cor.IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return false; }
    }

    public IReadOnlyCollection<cor.IDataDictionaryField> Fields
    {
      get
      {
        // Lazy build: only the first read fills the list; later reads reuse it.
        if (_fields == null)
          InitialiseFieldList();
        // Each read returns a new read-only wrapper over the one shared list.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<cor.IDataDictionaryJoin> cor.IDataDictionaryTable.ParentJoins
    {
      // The object casts force a reference comparison, so only joins whose ChildTable is this very
      // instance count; if this table is the child, the other side is its parent.
      get { return _joins.Where(j => (object)j.ChildTable == (object)this).ToList().AsReadOnly(); }
    }

    IReadOnlyCollection<cor.IDataDictionaryJoin> cor.IDataDictionaryTable.ChildJoins
    {
      // Mirror of ParentJoins: joins whose ParentTable is this instance lead to child tables.
      get { return _joins.Where(j => (object)j.ParentTable == (object)this).ToList().AsReadOnly(); }
    }

    /// <summary>
    /// Fields are added in name order, from "datecreated" to "state"; "id" alone uses
    /// System_Primary_Order_By.
    /// </summary>
    private void InitialiseFieldList()
    {
      _fields = new List<cor.IDataDictionaryField>();
      _fields.Add(new dict.DataDictionaryAssistantField( "datecreated", "Date created", "Date created", cor.FieldDataTypes.Date ));
      _fields.Add(new dict.DataDictionaryAssistantField( "datemodified", "Date modified", "Date modified", cor.FieldDataTypes.Date ));
      _fields.Add(new dict.DataDictionaryAssistantField( "id", "Id", "Id", cor.FieldDataTypes.System_Primary_Order_By ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_code", "View Code", "View Code", cor.FieldDataTypes.Text ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_default", "Default View", "Default View", cor.FieldDataTypes.Boolean ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_lvl1", "Level 1 View", "Level 1 View", cor.FieldDataTypes.Text ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_lvl2", "Level 2 View", "Level 2 View", cor.FieldDataTypes.Text ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_lvl3", "Level 3 View", "Level 3 View", cor.FieldDataTypes.Text ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_lvl4", "Level 4 View", "Level 4 View", cor.FieldDataTypes.Text ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_lvl5", "Level 5 View", "Level 5 View", cor.FieldDataTypes.Text ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_lvl6", "Level 6 View", "Level 6 View", cor.FieldDataTypes.Text ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_name", "View Name", "View Name", cor.FieldDataTypes.Text ));
      _fields.Add(new dict.DataDictionaryAssistantField( "jv_sysview", "System View", "System View", cor.FieldDataTypes.Boolean ));
      _fields.Add(new dict.DataDictionaryAssistantField( "state", "State", "State", cor.FieldDataTypes.Integer ));
    }

    #endregion

  }
}
