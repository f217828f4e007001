/*
 * Describes one table to the data dictionary: a fixed name, caption, module and availability
 * flags, a column list built on the first read of Fields, and joins that assembly code adds after
 * construction through AddJoin. All joins are held in one list. ParentJoins and ChildJoins filter
 * that list on every read, comparing each join's ParentTable or ChildTable with this exact
 * instance. Joins hands out the list itself, so it shows joins added later, while the filtered
 * views are copies taken at the moment they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  /// <summary>
  /// Data tables for table "ahpout"
  /// 
  /// Module: Cashbook
  /// Available in XRL? No
  /// Available in Reporting Services? No
  /// 
  /// </summary>
  public class AhpoutTableModel : IDataDictionaryTable
  {
    //List of fields
    private List<IDataDictionaryField> _fields;

    //Internal list of joins... public accessor provides a read-only interface to this list
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    /// <summary>
    /// Set only by the constructor and returned unchanged by Database, so it holds whatever the
    /// owning code passed in, including null.
    /// </summary>
    private IDataDictionaryDatabase _database = null;

    /// <summary>
    /// Internal, so only code in this assembly can create the table. Construction does not build
    /// the column list or any joins.
    /// </summary>
    internal AhpoutTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Appends without checking for duplicates, so a join added twice shows up twice in every view.
    /// A join that names neither this table as parent nor as child still shows in Joins but in
    /// neither filtered view.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join); 
    }

    #region IDataDictionaryTable
    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get { return _joins; }
    }

    string IDataDictionaryTable.Module
    {
      get { return "Cashbook"; }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get { return "A"; }
    }

    string IDataDictionaryTable.Caption
    {
      get { return "ECB Payment Headers"; }
    }

    string IDataDictionaryTable.TableName
    {
      get { return "ahpout"; }
    }

    bool IDataDictionaryTable.IsAvailableInXRL
    {
      get { return false; }
    }

    bool IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return false; }
    }

    /// <summary>
    /// Public, unlike the explicit interface members, so it can also be read through a reference
    /// typed as this class. Each read returns a new read-only wrapper over the same cached list, so
    /// callers cannot add or remove columns through it.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        // The null check means the list is built once; every later read reuses it.
        if (_fields == null)
          InitialiseFieldList();

        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      // ToList copies the matches, so a collection already returned does not change when AddJoin
      // runs later. The == on interface-typed values compares references, so only joins that point
      // at this very object match.
      get
      {
        //Joins where the current table is the child table, as the parent cannot see the childs foreign key, and thus cannot create a join      
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      // A join whose parent and child are both this table passes both filters and appears here and
      // in ParentJoins.
      get
      {
        //Joins where the current table is the parent table, as the child can easily see the parents table row      
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    #endregion


    /// <summary>
    /// Builds 27 columns in a fixed order: the ao_ columns alphabetically, then four shared ones.
    /// Each entry passes the column name, the same label twice, and a data type.
    /// </summary>
    private void InitialiseFieldList()
    {

      _fields = new List<IDataDictionaryField>();

      _fields.Add(new DataDictionaryAssistantField(@"ao_acnt", @"Bank Account", @"Bank Account", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_actpay", @"Actual Payment Date", @"Actual Payment Date", FieldDataTypes.Date));

      _fields.Add(new DataDictionaryAssistantField(@"ao_batchid", @"Payment Batch ID", @"Payment Batch ID", FieldDataTypes.Decimal));

      _fields.Add(new DataDictionaryAssistantField(@"ao_cbtype", @"Cashbook Type", @"Cashbook Type", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_cntr", @"Cost Centre", @"Cost Centre", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_ecbtype", @"ECB Type", @"ECB Type", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_entry", @"Cashbook Entry Ref.", @"Cashbook Entry Ref.", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_errno", @"Bank SW Error No", @"Bank SW Error No", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_fcdec", @"Currency Decimals", @"Currency Decimals", FieldDataTypes.Decimal));

      _fields.Add(new DataDictionaryAssistantField(@"ao_fcurr", @"Foreign Currency", @"Foreign Currency", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_fcval", @"Foreign Value", @"Foreign Value", FieldDataTypes.Decimal));

      _fields.Add(new DataDictionaryAssistantField(@"ao_home", @"Home Value", @"Home Value", FieldDataTypes.Decimal));

      _fields.Add(new DataDictionaryAssistantField(@"ao_inputby", @"Payment Input By", @"Payment Input By", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_lock", @"Processing Lock", @"Processing Lock", FieldDataTypes.Logical));

      _fields.Add(new DataDictionaryAssistantField(@"ao_payid", @"Payment ID - ECB", @"Payment ID - ECB", FieldDataTypes.Decimal));

      _fields.Add(new DataDictionaryAssistantField(@"ao_raised", @"Date Payment Raised", @"Date Payment Raised", FieldDataTypes.Date));

      _fields.Add(new DataDictionaryAssistantField(@"ao_reason", @"Reason for Rejection", @"Reason for Rejection", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_refer", @"Transaction Ref.", @"Transaction Ref.", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_stattxt", @"Payment Status Desc.", @"Payment Status Desc.", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_status", @"Payment Status TLA", @"Payment Status TLA", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_stdate", @"Date of Status Upd.", @"Date of Status Upd.", FieldDataTypes.Date));

      // Declared as Character, so consumers receive the status time as text rather than as a date
      // or time value.
      _fields.Add(new DataDictionaryAssistantField(@"ao_sttime", @"Time of Status Upd.", @"Time of Status Upd.", FieldDataTypes.Character));

      _fields.Add(new DataDictionaryAssistantField(@"ao_totdeb", @"Total Amount Debited", @"Total Amount Debited", FieldDataTypes.Decimal));

      _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));

      _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));

      // The only column typed Guid. The state column that follows is the only one typed Blob.
      _fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.Guid));

      _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Blob));

    }



  }
}
