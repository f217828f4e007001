/*
 * Describes the payroll cover letter content table, wcvrlett, to the data dictionary: fixed
 * metadata, a lazily built list of eighteen columns, and the joins registered by the owning
 * database. Most columns are plain name, caption and type entries. The two type-code columns,
 * wcl_doctyp and wcl_lettyp, come from helper methods that attach a shortlist of allowed codes.
 * The database supplies itself at construction and adds joins through AddJoin. The parent and
 * child join views are then filtered out of that single list by comparing each join's ends with
 * this table.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class WcvrlettTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Null until the first read of Fields triggers InitialiseFieldList; after that the same list
    /// is reused.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private readonly IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Shared store for joins in either direction; ParentJoins keeps those whose ChildTable is this
    /// table and ChildJoins those whose ParentTable is.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal WcvrlettTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    internal void AddJoin(IDataDictionaryJoin join)
    {
      // No duplicate check: adding one join twice lists it twice in Joins and in whichever
      // directional view it matches.
      _joins.Add(join);
    }

    IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

    string IDataDictionaryTable.Module { get { return @"Payroll"; } }
    string IDataDictionaryTable.ModuleShortCode { get { return @"W"; } }
    string IDataDictionaryTable.Caption { get { return @"Cover Letter Content"; } }
    string IDataDictionaryTable.TableName { get { return @"wcvrlett"; } }
    bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
    bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

    /// <summary>
    /// Builds the list on the first call only; every call returns a fresh read-only wrapper over
    /// that one list, so callers cannot add or remove columns.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
    /// <summary>
    /// Filters by reference to this instance and copies the matches, so a join added later will not
    /// appear in a view already returned.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

    private void InitialiseFieldList()
    {
      // Entries follow alphabetical column-name order. The two helper calls keep their slot in
      // that sequence, so moving them would change the order Fields reports.
      _fields = new List<IDataDictionaryField>();
      _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.dtoDate));
      _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.dtoDate));
      _fields.Add(new DataDictionaryAssistantField(@"id", @"Unique ID", @"Unique ID", FieldDataTypes.dtoAutoInc));
      _fields.Add(new DataDictionaryAssistantField(@"sq_amdate", @"Update date", @"Update date", FieldDataTypes.dtoDate));
      _fields.Add(new DataDictionaryAssistantField(@"sq_amtime", @"Update time", @"Update time", FieldDataTypes.dtoString));
      _fields.Add(new DataDictionaryAssistantField(@"sq_amuser", @"Update user", @"Update user", FieldDataTypes.dtoString));
      _fields.Add(new DataDictionaryAssistantField(@"sq_crdate", @"Creation date", @"Creation date", FieldDataTypes.dtoDate));
      _fields.Add(new DataDictionaryAssistantField(@"sq_crtime", @"Creation time", @"Creation time", FieldDataTypes.dtoString));
      _fields.Add(new DataDictionaryAssistantField(@"sq_cruser", @"Creation user", @"Creation user", FieldDataTypes.dtoString));
      _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.dtoState));
      _fields.Add(Field_wcl_doctyp());
      _fields.Add(new DataDictionaryAssistantField(@"wcl_emlcov", @"E-Mail cover content", @"E-Mail cover content", FieldDataTypes.dtoMemo));
      _fields.Add(new DataDictionaryAssistantField(@"wcl_emlsub", @"E-Mail cover subject", @"E-Mail cover subject", FieldDataTypes.dtoString));
      _fields.Add(new DataDictionaryAssistantField(@"wcl_group", @"Payroll group", @"Payroll group", FieldDataTypes.dtoString));
      _fields.Add(new DataDictionaryAssistantField(@"wcl_letter", @"Letter content", @"Letter content", FieldDataTypes.dtoMemo));
      _fields.Add(Field_wcl_lettyp());
      _fields.Add(new DataDictionaryAssistantField(@"wcl_lstusd", @"Date last used", @"Date last used", FieldDataTypes.dtoDate));
      _fields.Add(new DataDictionaryAssistantField(@"wcl_ref", @"Employee Reference", @"Employee Reference", FieldDataTypes.dtoString));
    }
    /// <summary>
    /// Builds the document type column as a string field and then attaches its four permitted
    /// one-character codes. Each entry's second, third and fourth arguments are label text for the
    /// code given first, for example 6 with P60 or Y with Payslip.
    /// </summary>
    private DataDictionaryAssistantField Field_wcl_doctyp()
    {
      var result = new DataDictionaryAssistantField(@"wcl_doctyp", @"Document type", @"Document type", FieldDataTypes.dtoString);
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"6", @"P60", @"P60", @"P60"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"P", @"Password", @"Password", @"Password"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"W", @"Welcome", @"Welcome", @"Welcome"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"Y", @"Payslip", @"Payslip", @"Payslip"));
      return result;
    }
    /// <summary>
    /// Builds the letter type column with two permitted codes. D is labelled as the default e-mail
    /// cover and E as the payroll group e-mail cover.
    /// </summary>
    private DataDictionaryAssistantField Field_wcl_lettyp()
    {
      var result = new DataDictionaryAssistantField(@"wcl_lettyp", @"Letter type", @"Letter type", FieldDataTypes.dtoString);
      // Unlike the document type entries, the second argument here is a space-free identifier
      // form, while the third and fourth carry the spaced caption.
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"D", @"DefaultEMailCover", @"Default E-mail Cover", @"Default E-mail Cover"));
      result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"E", @"PayrollGroupEMailCover", @"Payroll Group E-mail Cover", @"Payroll Group E-mail Cover"));
      return result;
    }
  }
}
