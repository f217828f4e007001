/*
 * Describes the payroll table "wephld" to the data dictionary assistant through
 * IDataDictionaryTable: fixed metadata such as module, caption and reporting availability, a list
 * of its fields, and the joins it takes part in. The parent database is given at construction, and
 * joins are pushed in afterwards through AddJoin, so the join views only show joins added before
 * they are read. Fields are created on the first read of Fields. Three of them carry shortlists of
 * allowed codes and are built by helper methods.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
  using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
  using System.Collections.Generic;
  using System.Linq;

  public class WephldTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Null until Fields is first read; InitialiseFieldList then fills it once, and later reads
    /// reuse it.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds every join added through AddJoin, whether this table is on the parent or the child
    /// side; ParentJoins and ChildJoins filter it.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal WephldTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Duplicates are not checked, so adding the same join twice makes it appear twice in every
    /// join view.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    #region Implementation of IDataDictionaryTable

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get
      {
        return _database;
      }
    }

    /// <summary>
    /// Returns the live list typed as read-only, so joins added later also show up in a collection
    /// obtained earlier.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get
      {
        return _joins;
      }
    }

    /// <summary>
    /// Fixed metadata: each getter returns the same literal on every call and reads nothing from
    /// the database.
    /// </summary>
    string IDataDictionaryTable.Module { get { return @"Payroll"; } }
    string IDataDictionaryTable.ModuleShortCode { get { return @"W"; } }
    string IDataDictionaryTable.Caption { get { return "Emp Pen Held Contrib"; } }
    string IDataDictionaryTable.TableName { get { return "wephld"; } }
    bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
    bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

    /// <summary>
    /// Public rather than explicit, so it is reachable on the concrete type too. Each read wraps
    /// the cached list in a new read-only view, so callers cannot add or remove fields.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        if (_fields == null) InitialiseFieldList();
        return _fields.AsReadOnly();
      }
    }

    /// <summary>
    /// Joins in which this table is the child, found by comparing ChildTable with this instance by
    /// reference. The result is copied into a new list, so later AddJoin calls do not change a
    /// collection already returned.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        return _joins
          .Where(j => j.ChildTable == this)
          .ToList()
          .AsReadOnly();
      }
    }

    /// <summary>
    /// The mirror of ParentJoins: joins whose ParentTable is this instance, copied into a new list.
    /// A join whose parent and child are both this table appears in both views.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        return _joins
          .Where(j => j.ParentTable == this)
          .ToList()
          .AsReadOnly();
      }
    }

    /// <summary>
    /// Builds the fields in a fixed order, mostly alphabetical by column name. Each field gets its
    /// column name, two texts that are identical here, and a data type. Fields with shortlists come
    /// from the helpers below.
    /// </summary>
    private void InitialiseFieldList()
    {
      _fields = new List<IDataDictionaryField>();
      _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField(@"id", @"Unique ID", @"Unique ID", FieldDataTypes.Timestamp));
      _fields.Add(new DataDictionaryAssistantField(@"sq_amdate", @"Amendment Date", @"Amendment Date", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField(@"sq_amtime", @"Amendment Time", @"Amendment Time", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField(@"sq_amuser", @"Amendment User", @"Amendment User", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField(@"sq_crdate", @"Creation Date", @"Creation Date", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField(@"sq_crtime", @"Creation Time", @"Creation Time", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField(@"sq_cruser", @"Creation User", @"Creation User", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField(@"wph_code", @"Pension Scheme Code", @"Pension Scheme Code", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField(@"wph_eepen", @"EE. Pen. Contr.", @"EE. Pen. Contr.", FieldDataTypes.Currency));
      _fields.Add(new DataDictionaryAssistantField(@"wph_ependt", @"Earn. Period End", @"Earn. Period End", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField(@"wph_epstdt", @"Earn. Period Start", @"Earn. Period Start", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField(@"wph_erpen", @"ER Pen. Contr.", @"ER Pen. Contr.", FieldDataTypes.Currency));
      _fields.Add(new DataDictionaryAssistantField(@"wph_group", @"Group Code", @"Group Code", FieldDataTypes.Text));
      _fields.Add(Field_wph_lprel());
      _fields.Add(new DataDictionaryAssistantField(@"wph_memo", @"Memo", @"Memo", FieldDataTypes.Memo));
      _fields.Add(Field_wph_payfrq());
      _fields.Add(new DataDictionaryAssistantField(@"wph_penbl", @"Pen'able Earn.", @"Pen'able Earn.", FieldDataTypes.Currency));
      _fields.Add(new DataDictionaryAssistantField(@"wph_period", @"Period", @"Period", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField(@"wph_prntid", @"Parent ID", @"Parent ID", FieldDataTypes.Timestamp));
      _fields.Add(new DataDictionaryAssistantField(@"wph_ref", @"Employee Ref.", @"Employee Ref.", FieldDataTypes.Text));
      _fields.Add(Field_wph_tprel());
      _fields.Add(new DataDictionaryAssistantField(@"wph_year", @"Tax Year", @"Tax Year", FieldDataTypes.Text));
    }

    #region Fields

    /// <summary>
    /// Builds wph_lprel with three allowed codes, "0", "1" and "2". Each entry maps a stored code
    /// to a name and two display texts. Field_wph_tprel builds the same three codes separately, so
    /// editing one list does not change the other.
    /// </summary>
    private DataDictionaryAssistantField Field_wph_lprel()
    {
      DataDictionaryAssistantField result = new DataDictionaryAssistantField(@"wph_lprel", @"Released Ind. LP", @"Released Ind. LP", FieldDataTypes.Currency);
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"0", @"NotYetReleased", @"not yet released", @"not yet released"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"1", @"HasBeenReleased", @"has been released", @"has been released"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"2", @"NotToBeReleased", @"not to be released", @"not to be released"));
      return result;
    }

    /// <summary>
    /// The codes mix digits and letters: "2" and "4" for two- and four-weekly, "M" for monthly and
    /// "W" for weekly. The field is typed Text, so all four are stored as strings.
    /// </summary>
    private DataDictionaryAssistantField Field_wph_payfrq()
    {
      DataDictionaryAssistantField result = new DataDictionaryAssistantField(@"wph_payfrq", @"Pay Frequency", @"Pay Frequency", FieldDataTypes.Text);
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"2", @"TwoWeekly", @"2-Weekly", @"2-Weekly"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"4", @"FourWeekly", @"4-Weekly", @"4-Weekly"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"M", @"Monthly", @"Monthly", @"Monthly"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"W", @"Weekly", @"Weekly", @"Weekly"));
      return result;
    }

    /// <summary>
    /// Uses the same three release codes as Field_wph_lprel, built as separate objects and attached
    /// to wph_tprel.
    /// </summary>
    private DataDictionaryAssistantField Field_wph_tprel()
    {
      DataDictionaryAssistantField result = new DataDictionaryAssistantField(@"wph_tprel", @"Released Ind. TP", @"Released Ind. TP", FieldDataTypes.Currency);
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"0", @"NotYetReleased", @"not yet released", @"not yet released"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"1", @"HasBeenReleased", @"has been released", @"has been released"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"2", @"NotToBeReleased", @"not to be released", @"not to be released"));
      return result;
    }
    #endregion
    #endregion
  }
}
