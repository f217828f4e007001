using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  /// <summary>
  /// Coinage
  /// </summary>
  public class WcnvdTableModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
  {
    /// <summary>
    /// Built on first read of Fields and kept for the life of the instance; stays null until then.
    /// </summary>
    private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

    /// <summary>
    /// Set once from the constructor; a null parent is not rejected and is returned as is by
    /// Database.
    /// </summary>
    private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins in both directions; ParentJoins and ChildJoins tell them apart by reference
    /// comparison with this instance.
    /// </summary>
    private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

    /// <summary>
    /// Initialises a new instance of the <see cref="WcnvdTableModel"/> class.
    /// </summary>
    internal WcnvdTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// No duplicate or relevance check, so a join added twice appears twice in every join list.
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
      // Returns the live list typed as read-only, so joins added later show up in references
      // already handed out.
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
      get { return "W"; }
    }

    /// <summary>
    /// A friendlier name for the table
    /// </summary>
    string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
    {
      get { return "Coinage"; }
    }

    /// <summary>
    /// The name of the physical database file (minus the extension)
    /// </summary>
    string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
    {
      get { return "wcnvd"; }
    }


    /// <summary>
    /// Determines whether this table is available for the XRL Report Builder tool.
    /// </summary>
    bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
    {
      // Both report flags are false, so this table is hidden from both report builders, unlike the
      // calendar table.
      get { return false; }
    }

    /// <summary>
    /// Determines whether this table is available for the Report Builder (Reporting Services) tool.
    /// </summary>
    bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return false; }
    }

    /// <summary>
    /// Return a list of IDataDictionaryField objects that represent each database field that exists in this table.
    /// </summary>
    public IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
    {
      // The lazy build is not guarded against concurrent first reads.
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
      // Filters on each read, so the result reflects every AddJoin made so far.
      get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
    }


    /// <summary>
    /// Returns a list of IDataDictionaryJoin objects that represent joins between this table and any 
    /// child tables (ie. tables that contain this table's primary key).
    /// </summary>
    IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
    {
      get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
    }


    /// <summary>
    /// Populates the field list
    /// </summary>
    private void InitialiseFieldList()
    {
      _fields = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
      _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
      // Its caption is "Id", where the calendar table uses "Unique ID" for the same field name.
      _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.AutoIncrementKey));
      _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
      // Stored as TinyInteger, so an amount is a small whole number and cannot hold fractional
      // values.
      _fields.Add(new Core.DataDictionaryAssistantField("wc_amt", "Amount", "Amount", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.TinyInteger));
      _fields.Add(new Core.DataDictionaryAssistantField("wc_desc", "Description", "Description", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Text));
      // Also TinyInteger, which limits how many coinage numbers can be told apart.
      _fields.Add(new Core.DataDictionaryAssistantField("wc_number", "Coinage Number", "Coinage Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.TinyInteger));
    }
  }
}
