/*
 * Describes the "phead" table of the company database to the data dictionary assistant. Fixed
 * metadata such as module, short code, caption and table name comes back as constants. The field
 * list is built on the first read of Fields and kept for later reads. Joins are registered through
 * the internal AddJoin and filtered on each read into ParentJoins, where this table is the child,
 * and ChildJoins, where it is the parent. The parent database is supplied at construction and
 * returned unchanged by Database.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  using Core;
  using CodeGeneratorInterfaces.DataDictionaryAssistant;
  using System.Collections.Generic;
  using System;
  using System.ComponentModel.Composition;
  using System.Linq;

  /// <summary>
  /// Implementation of a table model.
  /// </summary>
  public class PheadTableModel : IDataDictionaryTable
  {
    #region - Private Member Variables -

    /// <summary>
    /// Null until the first read of Fields; InitialiseFieldList then fills it once, so every later
    /// read reuses the same list.
    /// </summary>
    List<IDataDictionaryField> _fields;
    /// <summary>
    /// Set only by the constructor with no null check, so whatever was passed in, including null,
    /// is what Database returns.
    /// </summary>
    IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds every join registered for this table, whichever side it is on; ParentJoins and
    /// ChildJoins split it by comparing each join's ends against this instance. It starts empty, so
    /// Joins never returns null.
    /// </summary>
    List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    #endregion

    #region - Constructor -

    /// <summary>
    /// Initialises the TableModel.
    /// </summary>
    /// <param name="parentDatabase">Database that contains this table.</param>
    internal PheadTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    #endregion

    #region "Internal methods"

    /// <summary>
    /// Appends without checking for null or duplicates; a join added twice appears twice in Joins
    /// and in whichever filtered view matches. A join whose ParentTable and ChildTable are both
    /// other tables shows up only in Joins.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    #endregion

    #region - IDataDictionaryTable Implementation -

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      // Returns the stored list itself typed as a read-only collection, so callers holding it see
      // joins added later.
      get { return _joins; }
    }

    string IDataDictionaryTable.Module
    {
      get { return "Purchase Ledger"; }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get { return "P"; }
    }

    string IDataDictionaryTable.Caption
    {
      get { return "PIR Header"; }
    }

    string IDataDictionaryTable.TableName
    {
      get { return "phead"; }
    }

    bool IDataDictionaryTable.IsAvailableInXRL
    {
      get { return true; }
    }

    bool IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return true; }
    }

    /// <summary>
    /// Unlike the other members, Fields is public rather than explicitly implemented, so it can be
    /// read on the class as well as through the interface.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        // The first read builds the list; later reads go straight to the wrapper below.
        if (_fields == null)
          InitialiseFieldList();

        // AsReadOnly wraps the cached list in a new read-only view on each call, so callers cannot
        // add or remove fields through it.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      // The comparison is by reference against this instance, since interface types have no
      // overloaded equality. A join whose ChildTable is this table leads up to its parent. A new
      // list is built on every read, so the result is a snapshot that later AddJoin calls do not
      // change.
      get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      // Mirror of ParentJoins: keeps joins where this table is the ParentTable, again as a fresh
      // snapshot on each read.
      get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
    }

    #endregion

    #region - Fields -

    /// <summary>
    /// Adds the fields in a fixed order, which is the order Fields exposes. Each entry passes the
    /// column name, the same text twice, and the data type.
    /// </summary>
    void InitialiseFieldList()
    {
      _fields = new List<IDataDictionaryField>();

      _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
      // id is the only AutoIncrement field in this list.
      _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
      _fields.Add(new DataDictionaryAssistantField("ph_account", "Supplier's Account", "Supplier's Account", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_assdate", "Assigned Date", "Assigned Date", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("ph_asstime", "Assigned Time", "Assigned Time", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_assto", "Assigned To", "Assigned To", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_audate", "Date Authorised", "Date Authorised", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("ph_author", "Authorised Invoice", "Authorised Invoice", FieldDataTypes.LogicalBoolean));
      _fields.Add(new DataDictionaryAssistantField("ph_autime", "Time Authorised", "Time Authorised", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_auuser", "User Authorised", "User Authorised", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_country", "Ctry of Supply", "Ctry of Supply", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_dueday", "Due Date", "Due Date", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("ph_fcdec", "Curr. Decimal Places", "Curr. Decimal Places", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_fcm", "F.Mult Ind", "F.Mult Ind", FieldDataTypes.LogicalBoolean));
      _fields.Add(new DataDictionaryAssistantField("ph_fcmval", "Foreign Balance", "Foreign Balance", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_fcrate", "Curr. Exchange Rate", "Curr. Exchange Rate", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_fcurr", "Foreign Currency", "Foreign Currency", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_fcval", "Foreign Value", "Foreign Value", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_interbr", "Inter Branch ?", "Inter Branch ?", FieldDataTypes.LogicalBoolean));
      _fields.Add(new DataDictionaryAssistantField("ph_job", "Nominal Department", "Nominal Department", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_mval", "Balance", "Balance", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_mvat", "Matched VAT Value", "Matched VAT Value", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_nrthire", "Northern Ireland Ind", "Northern Ireland Ind", FieldDataTypes.LogicalBoolean));
      _fields.Add(new DataDictionaryAssistantField("ph_posted", "Posted To PL", "Posted To PL", FieldDataTypes.LogicalBoolean));
      _fields.Add(new DataDictionaryAssistantField("ph_project", "Nominal Project", "Nominal Project", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_regctry", "VAT Reg Country Pref", "VAT Reg Country Pref", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_regvat", "Vat Reg", "Vat Reg", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_revchrg", "Reverse Charge", "Reverse Charge", FieldDataTypes.LogicalBoolean));
      _fields.Add(new DataDictionaryAssistantField("ph_set1", "Sett.1 Disc. Percent", "Sett.1 Disc. Percent", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_set1day", "S1 Discount Days", "S1 Discount Days", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_set2", "Sett.2 Disc. Percent", "Sett.2 Disc. Percent", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_set2day", "S2 Discount Days", "S2 Discount Days", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_setmark", "Mark Indicator", "Mark Indicator", FieldDataTypes.LogicalBoolean));
      _fields.Add(new DataDictionaryAssistantField("ph_supanal", "Supp.Analysis Code", "Supp.Analysis Code", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_supref", "Supp's Reference", "Supp's Reference", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_suptype", "Type Supp.", "Type Supp.", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("ph_taxdate", "Tax Point", "Tax Point", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("ph_trdate", "Invoice Date", "Invoice Date", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("ph_trref", "Our Reference", "Our Reference", FieldDataTypes.Character));
      // The transaction type field comes from its own method because it also carries a shortlist
      // of allowed codes.
      _fields.Add(this.Field_ph_trtype());
      _fields.Add(new DataDictionaryAssistantField("ph_trvalue", "Value", "Value", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_vatset1", "VAT Aft. Sett. Disc. 1", "VAT Aft. Sett. Disc. 1", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_vatset2", "VAT Aft. Sett. Disc. 2", "VAT Aft. Sett. Disc. 2", FieldDataTypes.Numeric));
      _fields.Add(new DataDictionaryAssistantField("ph_vatval", "VAT Value", "VAT Value", FieldDataTypes.Numeric));
      // The sq_ columns follow all the ph_ columns and hold creation date, time, user and a memo.
      _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
      // state is the only BinaryData field and is the last one added.
      _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.BinaryData));      
    }

    #endregion

        #region Field_ph_trtype

    /// <summary>
    /// Creates ph_trtype as a Character field and attaches two shortlist values. Each value is a
    /// stored code followed by display texts: "I" for invoice and "C" for credit note. A new field
    /// object is made on every call, and InitialiseFieldList calls this once per table instance.
    /// </summary>
    private DataDictionaryAssistantField Field_ph_trtype()
    {
      var field = new DataDictionaryAssistantField("ph_trtype", "Transaction Type", "Transaction Type", FieldDataTypes.Character);
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
      // Unlike the invoice entry, which repeats one text, this entry passes "CreditNote" as its
      // second argument and "Cr.Note" for the last two.
      field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));
      return field;
    }

    #endregion

  }
}
