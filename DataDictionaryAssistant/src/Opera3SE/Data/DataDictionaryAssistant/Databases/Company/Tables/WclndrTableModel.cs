using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  /// <summary>
  /// Payroll Calendar
  /// </summary>
  public class WclndrTableModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
  {
    /// <summary>
    /// Built on first read of Fields and kept for the life of the instance; stays null until then,
    /// so read it only through Fields.
    /// </summary>
    private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

    /// <summary>
    /// Set once from the constructor and never reassigned; no null check is made, so a null parent
    /// is handed back unchanged by Database.
    /// </summary>
    private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins in both directions; ParentJoins and ChildJoins split them by comparing each
    /// join's ChildTable or ParentTable with this instance by reference.
    /// </summary>
    private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

    /// <summary>
    /// Initialises a new instance of the <see cref="WclndrTableModel"/> class.
    /// </summary>
    internal WclndrTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Does not check for duplicates or for joins that name neither end as this table, so a join
    /// added twice appears twice in every join list.
    /// </summary>
    internal void AddJoin(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }


    /// <summary>
    /// Returns a reference to the database that this table belongs to.
    /// </summary>
    CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    /// <summary>
    /// Returns a list of IDataDictionaryJoin objects that represent each valid
    /// join that can occur between this table and another.
    /// </summary>
    IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
    {
      // Returns the live list typed as read-only, so joins added later through AddJoin show up in
      // a reference already handed out.
      get { return _joins; }
    }


    /// <summary>
    /// The module that the table belongs to.
    /// </summary>
    string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
    {
      get { return "Payroll"; }
    }

    /// <summary>
    /// The module that the table belongs to, as a shortcode (W = Payroll, etc)
    /// </summary>
    string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
    {
      // Kept in step with Module; both are fixed literals, so changing one alone leaves the two
      // disagreeing.
      get { return "W"; }
    }

    /// <summary>
    /// A friendlier name for the table
    /// </summary>
    string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
    {
      get { return "Payroll Calendar"; }
    }

    /// <summary>
    /// The name of the physical database file (minus the extension)
    /// </summary>
    string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
    {
      // Must match the physical file name, since tools use it to locate the table; a different
      // value points them at another file.
      get { return "wclndr"; }
    }


    /// <summary>
    /// Determines whether this table is available for the XRL Report Builder tool.
    /// </summary>
    bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
    {
      get { return true; }
    }

    /// <summary>
    /// Determines whether this table is available for the Report Builder (Reporting Services) tool.
    /// </summary>
    bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return true; }
    }

    /// <summary>
    /// Return a list of IDataDictionaryField objects that represent each database field that exists in this table.
    /// </summary>
    public IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
    {
      // The lazy build is not guarded against concurrent first reads, so two threads could each
      // run InitialiseFieldList and one list replaces the other.
      get
      {
        // Create list of fields
        if (_fields == null)
          InitialiseFieldList();

        // Return fields
        return _fields.AsReadOnly();
      }
    }

    /// <summary>
    /// Returns a list of IDataDictionaryJoin objects that represent joins between this table and any 
    /// parent tables (ie. tables whose primary key is contained within this table).
    /// </summary>
    IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
    {
      // A join added whose ChildTable and ParentTable are both this table is returned here and by
      // ChildJoins alike.
      get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
    }


    /// <summary>
    /// Returns a list of IDataDictionaryJoin objects that represent joins between this table and any 
    /// child tables (ie. tables that contain this table's primary key).
    /// </summary>
    IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
    {
      // Filters on the fly, so each read builds a fresh list and later AddJoin calls are reflected
      // on the next read.
      get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
    }


    /// <summary>
    /// Populates the field list
    /// </summary>
    private void InitialiseFieldList()
    {
      // Fields are added in alphabetical order of their database names; tools that list fields see
      // them in this order.
      _fields = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
      _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      // The only key field here; AutoIncrementKey marks it as generated, so tools should not
      // expect a supplied value.
      _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrementKey));
      _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      // Times are held as Text alongside a Date field rather than in a combined date-time type, so
      // each pair must be read together.
      _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
      _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
      _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
      _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
      _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
      _fields.Add(new Core.DataDictionaryAssistantField("wd_actpydt", "Actual Pay Date", "Actual Pay Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      _fields.Add(new Core.DataDictionaryAssistantField("wd_enddt", "End Date", "End Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      _fields.Add(new Core.DataDictionaryAssistantField("wd_group", "Group Code", "Group Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
      _fields.Add(new Core.DataDictionaryAssistantField("wd_memo", "Memo", "Memo", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.MemoText));
      _fields.Add(new Core.DataDictionaryAssistantField("wd_paydt", "Usual Pay Date", "Usual Pay Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      // Built separately because it carries a shortlist of allowed values; its position keeps the
      // alphabetical order between wd_paydt and wd_period.
      _fields.Add(Field_wd_payfrq());
      // TinyInteger limits the range of period numbers this field can describe.
      _fields.Add(new Core.DataDictionaryAssistantField("wd_period", "Pay Period", "Pay Period", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.TinyInteger));
      _fields.Add(new Core.DataDictionaryAssistantField("wd_startdt", "Start Date", "Start Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      // Held as Text, so a tax year is compared as a string rather than as a number.
      _fields.Add(new Core.DataDictionaryAssistantField("wd_taxyear", "Tax Year", "Tax Year", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
      _fields.Add(new Core.DataDictionaryAssistantField("wd_updated", "Updated", "Updated", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Logical));
    }

    /// <summary>
    /// Each shortlist entry takes the stored value, an identifier-style name, then two display
    /// captions; the stored value is what appears in the wd_payfrq column.
    /// </summary>
    private Core.DataDictionaryAssistantField Field_wd_payfrq()
    {
      var f = new Core.DataDictionaryAssistantField("wd_payfrq", "Pay Frequency", "Pay Frequency", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text);
      // An empty stored value is a real choice meaning Not Paid, so a blank wd_payfrq must not be
      // treated as missing data.
      f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("", "NotPaid", "Not Paid", "Not Paid"));
      // Stored codes are single characters: digits for the multi-week frequencies and letters for
      // Monthly and Weekly, added in that sorted order.
      f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("2", "TwoWeekly", "2-Weekly", "2-Weekly"));
      f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("4", "FourWeekly", "4-Weekly", "4-Weekly"));
      f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("M", "Monthly", "Monthly", "Monthly"));
      f.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("W", "Weekly", "Weekly", "Weekly"));
      return f;
    }
  }
}
