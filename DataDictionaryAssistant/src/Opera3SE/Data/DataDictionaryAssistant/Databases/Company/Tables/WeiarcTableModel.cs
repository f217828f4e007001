/*
 * Describes one data-dictionary table through IDataDictionaryTable: fixed module, caption and
 * table name, flags that make it available to XRL and Reporting Services, a column list built on
 * first use, and joins registered by code in the same assembly. All joins go into one list. On
 * each read, that list is split into parent and child joins by comparing each join's ChildTable or
 * ParentTable reference with this instance. Fields are created on the first read of Fields and
 * reused after that.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class WeiarcTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Null until Fields is first read. InitialiseFieldList then fills it, and every later read
    /// reuses the same list.
    /// </summary>
    List<IDataDictionaryField> _fields;
    /// <summary>
    /// Set once by the constructor and returned unchanged by Database.
    /// </summary>
    IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds every join passed to AddJoin, whichever side this table is on. ParentJoins and
    /// ChildJoins filter this list rather than keeping their own.
    /// </summary>
    List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal WeiarcTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// There is no duplicate check, so adding the same join twice makes it appear twice in Joins
    /// and in whichever filtered view matches.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    #region IDataDictionaryTable Members

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      // Returns the live list under a read-only interface without copying it, so joins added later
      // show up in a collection a caller already holds.
      get {  return _joins; }
    }

    string IDataDictionaryTable.Module
    {
      get { return "Payroll"; }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get { return "W"; }
    }

    string IDataDictionaryTable.Caption
    {
      get { return "EE NI Archive"; }
    }

    string IDataDictionaryTable.TableName
    {
      get { return "weiarc"; }
    }

    bool IDataDictionaryTable.IsAvailableInXRL
    {
      get { return true; }
    }

    bool IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return true; }
    }

    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        // Only null triggers the build, so the list is built once per instance.
        if (_fields == null)
          InitialiseFieldList();

        // AsReadOnly wraps the list, so callers cannot add or remove fields through the returned
        // collection.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        // A join counts as a parent join when this table is its child side. For example, a join
        // with ChildTable set to this instance appears here and not in ChildJoins. The match is by
        // reference, so a join pointing at a different instance of this model is excluded.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();      
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        // ToList takes a snapshot, so unlike Joins, a collection returned here does not change
        // when AddJoin is called later.
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    #endregion

    #region Private Methods
    void InitialiseFieldList()
    {
      // Each entry takes the column name, two descriptive texts (identical here) and a data type.
      // Fields exposes the entries in the order they are added.
      _fields = new List<IDataDictionaryField>();
  		_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.RowGuid));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date last amended", "Date last amended", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time last amended", "Time last amended", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User last amended", "User last amended", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date created", "Date created", FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time created", "Time created", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User created", "User created", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
			// Each archived figure is paired with a "_rev" column for its revised value.
			_fields.Add(new DataDictionaryAssistantField("wia_ceee", "Earn. LEL-Thr. TDTP", "Earn. LEL-Thr. TDTP", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_ceee_rev", "Earn. LEL-Thr. TDTP revised", "Earn. LEL-Thr. TDTP revised", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_clee", "Earn. to LEL TDTP", "Earn. to LEL TDTP", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_clee_rev", "Earn. to LEL TDTP revised", "Earn. to LEL TDTP revised", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_cniee", "Employee NI TDTP", "Employee NI TDTP", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_cniee_rev", "Employee NI TDTP revised", "Employee NI TDTP revised", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_cnier", "Employer NI TDTP", "Employer NI TDTP", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_cnier_rev", "Employer NI TDTP revised", "Employer NI TDTP revised", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_cniern", "NI earnings TDTP", "NI earnings TDTP", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_cniern_rev", "NI earnings TDTP revised", "NI earnings TDTP revised", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_cuee", "Earn. Thr.-UEL TDTP", "Earn. Thr.-UEL TDTP", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_cuee_rev", "Earn. Thr.-UEL TDTP revised", "Earn. Thr.-UEL TDTP revised", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_dirflg", "Director", "Director", FieldDataTypes.UnsignedSmallInt));
			_fields.Add(new DataDictionaryAssistantField("wia_dirflg_rev", "Director revised", "Director revised", FieldDataTypes.UnsignedSmallInt));
			_fields.Add(new DataDictionaryAssistantField("wia_group", "Payroll group", "Payroll group", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wia_nicde", "NI category", "NI category", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wia_nicde_rev", "NI category revised", "NI category revised", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wia_pperiod", "Period", "Period", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_pperiod_rev", "Period revised", "Period revised", FieldDataTypes.Numeric));
			_fields.Add(new DataDictionaryAssistantField("wia_recrv", "Record revised", "Record revised", FieldDataTypes.UnsignedSmallInt));
			_fields.Add(new DataDictionaryAssistantField("wia_ref", "Employee reference", "Employee reference", FieldDataTypes.Character));
			_fields.Add(new DataDictionaryAssistantField("wia_year", "Tax year of archive", "Tax year of archive", FieldDataTypes.Character));
    }
    #endregion
  }
}
