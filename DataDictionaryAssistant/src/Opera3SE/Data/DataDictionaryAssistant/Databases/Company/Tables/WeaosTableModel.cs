/*
 * Describes the payroll table "weaos" for a data dictionary: fixed metadata (module, short code,
 * caption, table name and availability flags) plus a list of typed fields, some of which carry
 * shortlists of coded values. The owning database is passed in at construction, and joins are
 * pushed in afterwards through AddJoin. Fields is built lazily on first read by
 * InitialiseFieldList, which calls the Field_ helper methods for the coded columns. ParentJoins
 * and ChildJoins both filter the single shared join list by comparing each join's table reference
 * with this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using From = Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class WeaosTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read; the null check there is what triggers building the
    /// list, so nothing else should assign it.
    /// </summary>
    private List<IDataDictionaryField> _fields;

    /// <summary>
    /// Assigned only in the constructor; the null initialiser is overwritten straight away.
    /// </summary>
    private IDataDictionaryDatabase _database = null;

    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IDataDictionaryTable reference
    /// and not on a WeaosTableModel variable.
    /// </summary>
    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    /// <summary>
    /// Created up front so AddJoin, Joins and the filtered views work before any join is added;
    /// with no joins they return empty collections rather than failing.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    /// <summary>
    /// Returns the live list itself, so joins added later through AddJoin also appear in a
    /// collection obtained earlier.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get { return _joins; }
    }

    /// <summary>
    /// Internal, so only code in this assembly can create tables; parentDatabase is stored as
    /// given, with no null check.
    /// </summary>
    internal WeaosTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

  /// <summary>
  /// Appends without checking for duplicates or for whether this table is on either side of the
  /// join, so adding the same join twice makes it appear twice in Joins, ParentJoins and
  /// ChildJoins.
  /// </summary>
  internal void AddJoin(IDataDictionaryJoin join)
  {
    _joins.Add(join);
  }

    /// <summary>
    /// The metadata properties here and below return constants, so the values cannot differ between
    /// instances or calls.
    /// </summary>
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
      get { return "Emp Attach Orders"; }
    }

    string IDataDictionaryTable.TableName
    {
      get { return "weaos"; }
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
    /// Public as well as part of the interface, unlike the other members, so callers can read it
    /// without casting.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        // Builds the list on the first read only; every later read reuses the same field objects.
        if (_fields == null) InitialiseFieldList();
        // Wraps the same underlying list in a fresh read-only wrapper on each call, so callers
        // cannot add or remove fields through it.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      // Joins in which this table is the child; == on interface references compares object
      // identity, so only this exact instance matches. ToList takes a snapshot, so joins added
      // after this read do not show up in the returned collection.
      get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      // Mirror of ParentJoins for joins where this table is the parent; a join whose parent and
      // child are both this instance appears in both views.
      get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
    }

    /// <summary>
    /// The order of the Add calls is the order callers see in Fields; the entries run in
    /// alphabetical order of column name, and the shortlisted columns are slotted in at their
    /// alphabetical positions through the helper methods.
    /// </summary>
    private void InitialiseFieldList()
    {
      // Replaces any earlier list, so calling this again would discard existing field objects and
      // create new ones.
      _fields = new List<IDataDictionaryField>();
      // For every plain field, the second and third arguments are the same text; only the column
      // name and the FieldDataTypes value differ in kind between entries.
      _fields.Add(new From.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
      _fields.Add(new From.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
      _fields.Add(new From.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoIncrementGUID));
      _fields.Add(new From.DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
      _fields.Add(new From.DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Text));
      _fields.Add(new From.DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Text));
      _fields.Add(new From.DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
      _fields.Add(new From.DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Text));
      _fields.Add(new From.DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Text));
      _fields.Add(new From.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Timestamp));
      _fields.Add(new From.DataDictionaryAssistantField("wao_autocm", "Auto Completed", "Auto Completed", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_cmpldt", "Date Completed", "Date Completed", FieldDataTypes.Date));
      _fields.Add(new From.DataDictionaryAssistantField("wao_ctatyp", "Welsh CTAEO", "Welsh CTAEO", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_dedadm", "Deduct Admin Fee Ind", "Deduct Admin Fee Ind", FieldDataTypes.Boolean));
      // Built by a helper because the field also needs shortlist entries, which a plain
      // constructor call cannot add.
      _fields.Add(this.Field_wao_deotyp());
      _fields.Add(new From.DataDictionaryAssistantField("wao_group", "Group Code", "Group Code", FieldDataTypes.Text));
      _fields.Add(new From.DataDictionaryAssistantField("wao_highrt", "Apply higher rate", "Apply higher rate", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_issudt", "Date Issued", "Date Issued", FieldDataTypes.Date));
      _fields.Add(new From.DataDictionaryAssistantField("wao_ladmf", "Admin Fee Charged TDTP", "Admin Fee Charged TDTP", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_latetp", "Attachable Earn. TP", "Attachable Earn. TP", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_lcfded", "CFwd Deduction TDTP", "CFwd Deduction TDTP", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_lcfprt", "CFwd Protect. Earn. TDTP", "CFwd Protect. Earn. TDTP", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_lcmpl", "Order Completed TDTP Ind", "Order Completed TDTP Ind", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_ltotd", "Total Deducted TDTP", "Total Deducted TDTP", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_memo", "Memo", "Memo", FieldDataTypes.Memo));
      _fields.Add(new From.DataDictionaryAssistantField("wao_normrt", "Normal Rate", "Normal Rate", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_ordref", "Order Reference", "Order Reference", FieldDataTypes.Text));
      _fields.Add(new From.DataDictionaryAssistantField("wao_ovrsn1", "Override Reason 1", "Override Reason 1", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_ovrsn2", "Override Reason 2", "Override Reason 2", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_prioty", "Order Priority", "Order Priority", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_proepr", "Protect. Earn. Percent Ind", "Protect. Earn. Percent Ind", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_proter", "Protected Earnings", "Protected Earnings", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_psm03", "Post March 2003 Scheme", "Post March 2003 Scheme", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_ref", "Employee Ref.", "Employee Ref.", FieldDataTypes.Text));
      // wao_rsn1 and wao_rsn2 come from two separate helpers that build identical shortlists, so a
      // change to one list does not reach the other.
      _fields.Add(this.Field_wao_rsn1());
      _fields.Add(this.Field_wao_rsn2());
      _fields.Add(new From.DataDictionaryAssistantField("wao_tadmf", "Admin Fee Charged TD", "Admin Fee Charged TD", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_tcfded", "CFwd Deduction TD", "CFwd Deduction TD", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_tcfprt", "CFwd Protect. Earn. TD", "CFwd Protect. Earn. TD", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_tcmpl", "Order Completed TD Ind", "Order Completed TD Ind", FieldDataTypes.Boolean));
      _fields.Add(new From.DataDictionaryAssistantField("wao_tottbp", "Total to be Paid", "Total to be Paid", FieldDataTypes.Decimal));
      _fields.Add(new From.DataDictionaryAssistantField("wao_ttotd", "Total Deducted TD", "Total Deducted TD", FieldDataTypes.Decimal));
      _fields.Add(this.Field_wao_type());
    }

    /// <summary>
    /// Creates a Decimal field and attaches four shortlist entries whose codes are the strings "0"
    /// to "3"; each entry gets a code, an identifier and two display texts, with the two display
    /// texts equal here.
    /// </summary>
    private From.DataDictionaryAssistantField Field_wao_deotyp()
    {
      var field = new From.DataDictionaryAssistantField("wao_deotyp", "DEO Type", "DEO Type", FieldDataTypes.Decimal);
    
      // Entries are added in code order, 0 through 3; the codes are passed as strings even though
      // the field's type is Decimal.
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("0", "nonDEO", "Non-DEO", "Non-DEO"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("1", "DEO1993", "1993 DEO", "1993 DEO"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("2", "DEO2003", "2003 DEO", "2003 DEO"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("3", "DEO2012", "2012 DEO", "2012 DEO"));

      return field;
    }
    /// <summary>
    /// Creates the Reason 1 field with nine shortlist entries, codes "0" to "8", each added in
    /// ascending code order.
    /// </summary>
    private From.DataDictionaryAssistantField Field_wao_rsn1()
    {
      var field = new From.DataDictionaryAssistantField("wao_rsn1", "Reason 1", "Reason 1", FieldDataTypes.Decimal);
    
      // The identifiers "none" and "None" differ only in case and share the display text None.
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("0", "none", "None", "None"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("2", "Left", "Left", "Left"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("3", "SSP", "SSP", "SSP"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("4", "SMP", "SMP", "SMP"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("5", "SPP", "SPP", "SPP"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("6", "ProtEarn", "Prot Earn", "Prot Earn"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("7", "IncomeChange", "IncomeChange", "IncomeChange"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("8", "Deceased", "Deceased", "Deceased"));

      return field;
    }
    /// <summary>
    /// Builds the same nine entries as Field_wao_rsn1, changing only the column name and captions,
    /// so both reason fields offer identical choices.
    /// </summary>
    private From.DataDictionaryAssistantField Field_wao_rsn2()
    {
      var field = new From.DataDictionaryAssistantField("wao_rsn2", "Reason 2", "Reason 2", FieldDataTypes.Decimal);
    
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("0", "none", "None", "None"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("1", "None", "None", "None"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("2", "Left", "Left", "Left"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("3", "SSP", "SSP", "SSP"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("4", "SMP", "SMP", "SMP"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("5", "SPP", "SPP", "SPP"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("6", "ProtEarn", "Prot Earn", "Prot Earn"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("7", "IncomeChange", "IncomeChange", "IncomeChange"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("8", "Deceased", "Deceased", "Deceased"));

      return field;
    }
    /// <summary>
    /// Creates the order type field with eleven shortlist entries whose codes run from "1" to "11";
    /// unlike the other coded fields, it has no "0" entry.
    /// </summary>
    private From.DataDictionaryAssistantField Field_wao_type()
    {
      var field = new From.DataDictionaryAssistantField("wao_type", "Attach. Order Type", "Attach. Order Type", FieldDataTypes.Decimal);
    
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("1", "PriorityAEO", "Priority AEO", "Priority AEO"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("2", "NonPriorityAEO", "Non-Priority AEO", "Non-Priority AEO"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("3", "DEO", "DEO", "DEO"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("4", "CCAEO", "CCAEO", "CCAEO"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("5", "CTAEO", "CTAEO", "CTAEO"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("6", "EA", "EA", "EA"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("7", "CMA", "CMA", "CMA"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("8", "AdminFee", "Admin Fee", "Admin Fee"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("9", "MCF", "MCF", "MCF"));
      // Codes of two digits are still plain strings, so "10" and "11" follow "9" here only because
      // of the order of the Add calls.
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("10", "DEATable", "DEA Table", "DEA Table"));
      field.AddShortlistValue(new From.DataDictionaryAssistentFieldShortlistValue("11", "DEAFixed", "DEA Fixed", "DEA Fixed"));

      return field;
    }

  }
}
