/*
 * Describes the payroll controls table, wctrl, to the data dictionary: fixed metadata such as
 * module, caption and table name, a list of its ten columns built on first use, and the joins that
 * link it to other tables. The owning database passes itself in at construction and registers
 * joins later through AddJoin. ParentJoins and ChildJoins then split that one join list by which
 * side of each join this table sits on. The table is flagged unavailable to both XRL and Reporting
 * Services.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class WctrlTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read, so no field objects are built for tables whose
    /// columns are never asked for.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private readonly IDataDictionaryDatabase _database = null;
    /// <summary>
    /// One list holds joins in both directions; the ParentJoins and ChildJoins views tell them
    /// apart by comparing each end against this instance.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal WctrlTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Appends without checking, so registering the same join twice makes it appear twice in every
    /// join view.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
    /// <summary>
    /// Hands back the list itself rather than a snapshot, so joins added after this call still show
    /// through it.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }

    string IDataDictionaryTable.Module { get { return @"Payroll"; } }
    string IDataDictionaryTable.ModuleShortCode { get { return @"W"; } }
    string IDataDictionaryTable.Caption { get { return @"Controls"; } }
    string IDataDictionaryTable.TableName { get { return @"wctrl"; } }
    bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
    bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

    /// <summary>
    /// The first read builds the list, and later reads reuse it; each call wraps that same list in
    /// a new read-only view.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
    /// <summary>
    /// Joins where this table is the child end, meaning those that lead to a parent table; ToList
    /// takes a snapshot at the time of the call.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }

    private void InitialiseFieldList()
    {
      // Columns are added in alphabetical order of column name, so that is the order consumers of
      // Fields see.
      _fields = new List<IDataDictionaryField>();
      _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.dtoDate));
      _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.dtoDate));
      _fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.dtoAutoInc));
      _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.dtoState));
      _fields.Add(new DataDictionaryAssistantField(@"wu_bacs", @"Number of BACS Runs", @"Number of BACS Runs", FieldDataTypes.dtoInteger));
      _fields.Add(new DataDictionaryAssistantField(@"wu_bobs", @"Number of BOBS Runs", @"Number of BOBS Runs", FieldDataTypes.dtoInteger));
      _fields.Add(new DataDictionaryAssistantField(@"wu_calc", @"Calculation Flag", @"Calculation Flag", FieldDataTypes.dtoBoolean));
      _fields.Add(new DataDictionaryAssistantField(@"wu_cbtrans", @"Cashbook Transfer", @"Cashbook Transfer", FieldDataTypes.dtoBoolean));
      _fields.Add(new DataDictionaryAssistantField(@"wu_group", @"Group Code", @"Group Code", FieldDataTypes.dtoString));
      _fields.Add(new DataDictionaryAssistantField(@"wu_nominal", @"Number of NL Tranfrs", @"Number of NL Tranfrs", FieldDataTypes.dtoInteger));
    }
  }
}
