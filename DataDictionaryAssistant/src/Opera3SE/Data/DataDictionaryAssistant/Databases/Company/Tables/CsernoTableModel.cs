/*
 * Describes the serial-number table of the company database for the data dictionary. It supplies
 * the table's fixed identity: name, caption, module, module code and availability flags. It also
 * supplies its field definitions and the joins that involve it. The field list is built on the
 * first read of Fields and cached. Joins arrive through AddJoin from the code that assembles the
 * database, and ParentJoins and ChildJoins filter that one list by which end of each join is this
 * instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
public class CsernoTableModel
  : IDataDictionaryTable
{
    /// <summary>
    /// Stays null until Fields is first read, when InitialiseFieldList fills it; after that the
    /// same list is reused for the life of the object.
    /// </summary>
    private List<IDataDictionaryField> _fields;

    /// <summary>
    /// Readonly, so the constructor is the only place that can replace this null with the owning
    /// database.
    /// </summary>
    private readonly IDataDictionaryDatabase _database = null;

    /// <summary>
    /// Holds every join registered for this table, in either direction; Joins, ParentJoins and
    /// ChildJoins are all derived from this one list.
    /// </summary>
    private readonly List<IDataDictionaryJoin> _joins = new();

    internal CsernoTableModel(IDataDictionaryDatabase parentDatabase)
    {
        _database = parentDatabase;
    }

    /// <summary>
    /// Appends with no duplicate or direction check, so a join added twice appears twice in every
    /// join view; being internal, only code in this assembly can register joins.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
        _joins.Add(join);
    }

    IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

    /// <summary>
    /// Returns the live list itself, so later AddJoin calls show up through a reference obtained
    /// earlier, unlike the filtered views below, which are snapshots.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

    string IDataDictionaryTable.Module => "Stock Control";

    string IDataDictionaryTable.ModuleShortCode => "C";

    string IDataDictionaryTable.Caption => "Stock Serial Numbers";

    string IDataDictionaryTable.TableName => "cserno";

    bool IDataDictionaryTable.IsAvailableInXRL => true;

    bool IDataDictionaryTable.IsAvailableInReportingServices => true;

    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
        get
        {
            // Lazy build: the first read pays for creating the field objects, and later reads skip
            // this branch.
            if (_fields is null)
                InitialiseFieldList();

            // Wraps the cached list rather than copying it, so callers cannot add fields, and
            // every read sees the same underlying entries.
            return _fields.AsReadOnly();
        }
    }

    /// <summary>
    /// Keeps joins whose child end is this instance, that is, joins leading up to a parent table;
    /// ToList takes a snapshot, so later AddJoin calls are not reflected in a collection already
    /// returned.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

    /// <summary>
    /// Mirror of ParentJoins for joins where this instance is the parent; a join with this table at
    /// both ends appears in both views.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

    private void InitialiseFieldList()
    {
        // Fields returns entries in the order of these Add calls, which is alphabetical by column
        // name.
        _fields = new List<IDataDictionaryField>();

        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_cgline", caption: "Delivery Line No.", longCaption: "Delivery Line No.", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_chref", caption: "G.R.N. Reference", longCaption: "G.R.N. Reference", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_cnref", caption: "Stock Reference", longCaption: "Stock Reference", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_cost", caption: "Cost Price", longCaption: "Cost Price", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_crline", caption: "RTV Line Number", longCaption: "RTV Line Number", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_crref", caption: "RTV Reference", longCaption: "RTV Reference", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_cusref", caption: "Serial Number", longCaption: "Serial Number", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_cwref", caption: "Warehouse Ref.", longCaption: "Warehouse Ref.", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_discard", caption: "Discard", longCaption: "Discard", dataType: FieldDataTypes.Logical));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_issued", caption: "Issued Indicator", longCaption: "Issued Indicator", dataType: FieldDataTypes.Logical));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_lc", caption: "Landed Cost", longCaption: "Landed Cost", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_loc", caption: "Location Bin No.", longCaption: "Location Bin No.", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_relsed", caption: "Released To Stock", longCaption: "Released To Stock", dataType: FieldDataTypes.Logical));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_return", caption: "Has Been R.T.V.'d", longCaption: "Has Been R.T.V.'d", dataType: FieldDataTypes.Logical));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_status", caption: "Used By Applications", longCaption: "Used By Applications", dataType: FieldDataTypes.Logical));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_suppsn", caption: "Supplier's Serial No", longCaption: "Supplier's Serial No", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "ce_takedte", caption: "Last Counted Date", longCaption: "Last Counted Date", dataType: FieldDataTypes.Date));
        // These four common columns close the list and are declared identically in the batch-split
        // table.
        _fields.Add(new DataDictionaryAssistantField(fieldName: "datecreated", caption: "Date created", longCaption: "Date created", dataType: FieldDataTypes.Date));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "datemodified", caption: "Date modified", longCaption: "Date modified", dataType: FieldDataTypes.Date));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "id", caption: "Unique ID", longCaption: "Unique ID", dataType: FieldDataTypes.UUID));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "state", caption: "State", longCaption: "State", dataType: FieldDataTypes.XXChar));
    }
}
