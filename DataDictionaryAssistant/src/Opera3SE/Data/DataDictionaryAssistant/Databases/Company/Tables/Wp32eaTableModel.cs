/*
 * Describes the payroll table wp32ea for the data dictionary: fixed metadata such as module,
 * caption and table name, a field list, and the joins linking it to other tables. The parent
 * database is given at construction, while joins arrive later through AddJoin, so join queries
 * only see joins added so far. The field list is built on the first read of Fields and then
 * reused. ParentJoins and ChildJoins both filter the one shared join list by which end of each
 * join refers to this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class Wp32eaTableModel : IDataDictionaryTable
  {

    #region Private Member Variables

    /// <summary>
    /// Stays null until Fields is first read; InitialiseFieldList then fills it once.
    /// </summary>
    List<IDataDictionaryField> _fields;
    IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins in both directions, whether this table is the parent or the child end; the
    /// properties below split them by direction.
    /// </summary>
    List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    #endregion


    #region Internal Methods

    internal Wp32eaTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// There is no duplicate check, so adding the same join twice makes it appear twice in Joins
    /// and in the filtered lists.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    #endregion


    #region IDataDictionaryTable Implementation

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    /// <summary>
    /// Returns the whole list, with no filtering by direction.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get { return _joins; }
    }

    // General Table Properties
    string IDataDictionaryTable.Module
    {
      get
      {
        return "Payroll";
      }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get
      {
        return "W";
      }
    }

    string IDataDictionaryTable.Caption
    {
      get
      {
        return "Emp. Allowance";
      }
    }
    string IDataDictionaryTable.TableName
    {
      get
      {
        return "wp32ea";
      }
    }
    bool IDataDictionaryTable.IsAvailableInXRL
    {
      get
      {
        return false;
      }
    }
    bool IDataDictionaryTable.IsAvailableInReportingServices
    {
      get
      {
        return false;
      }
    }

    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        // The 24 field definitions are created only on the first read and kept for later reads.
        if (_fields == null)
          InitialiseFieldList();

        // Each read returns a new read-only wrapper over the same list.
        return _fields.AsReadOnly();
      }
    }


    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        // Parent joins are those where this table is the child end; the comparison is by reference
        // to this instance.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        // Child joins are the converse, where this table is the parent end. ToList takes a
        // snapshot of the matches, so later AddJoin calls don't change a collection already
        // returned.
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    #endregion


    #region Private Methods

    private void InitialiseFieldList()
    {
      // The order of the adds sets the order of Fields. Names run in plain text order, so the
      // month 10 to 12 allowance fields come between month 1 and month 2.
      _fields = new List<IDataDictionaryField>();

      // Add Fields for this table

      _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
      _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
      // Amendment and creation times are kept as strings, separate from their Date-typed date
      // fields.
      _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
      // Twelve decimal allowance amounts, one per month from 1 to 12, with wpe_year holding the
      // tax year as a string.
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt1", "Emp. Allow. Mth 1", "Emp. Allow. Mth 1", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt10", "Emp. Allow. Mth 10", "Emp. Allow. Mth 10", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt11", "Emp. Allow. Mth 11", "Emp. Allow. Mth 11", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt12", "Emp. Allow. Mth 12", "Emp. Allow. Mth 12", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt2", "Emp. Allow. Mth 2", "Emp. Allow. Mth 2", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt3", "Emp. Allow. Mth 3", "Emp. Allow. Mth 3", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt4", "Emp. Allow. Mth 4", "Emp. Allow. Mth 4", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt5", "Emp. Allow. Mth 5", "Emp. Allow. Mth 5", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt6", "Emp. Allow. Mth 6", "Emp. Allow. Mth 6", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt7", "Emp. Allow. Mth 7", "Emp. Allow. Mth 7", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt8", "Emp. Allow. Mth 8", "Emp. Allow. Mth 8", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_eamt9", "Emp. Allow. Mth 9", "Emp. Allow. Mth 9", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField("wpe_memo", "Memo", "Memo", FieldDataTypes.Memo));
      _fields.Add(new DataDictionaryAssistantField("wpe_year", "Tax Year", "Tax Year", FieldDataTypes.String));
    }

    #endregion

  }
}
