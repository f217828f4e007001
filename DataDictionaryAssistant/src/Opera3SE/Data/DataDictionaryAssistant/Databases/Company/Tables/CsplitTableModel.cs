/*
 * Describes the batch-split table of the company database for the data dictionary. It supplies the
 * table's fixed identity, its field definitions, and the joins that involve it. The first read of
 * Fields calls InitialiseFieldList, which builds the column list once; later reads wrap that
 * cached list. Joins are appended by AddJoin, and ParentJoins and ChildJoins each take a fresh
 * filtered snapshot of the single join list.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
public class CsplitTableModel
  : IDataDictionaryTable
{
    /// <summary>
    /// Null until the first Fields read builds it; never rebuilt afterwards.
    /// </summary>
    private List<IDataDictionaryField> _fields;

    /// <summary>
    /// Set only by the constructor; the database passed there is what IDataDictionaryTable.Database
    /// reports.
    /// </summary>
    private readonly IDataDictionaryDatabase _database = null;

    /// <summary>
    /// One list for joins in both directions; the parent and child views split it on demand.
    /// </summary>
    private readonly List<IDataDictionaryJoin> _joins = new();

    internal CsplitTableModel(IDataDictionaryDatabase parentDatabase)
    {
        _database = parentDatabase;
    }

    /// <summary>
    /// No check for duplicates or for whether this table is actually an end of the join, so a join
    /// that names neither end appears in Joins but in neither filtered view.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
        _joins.Add(join);
    }

    IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

    /// <summary>
    /// Exposes the live list, not a copy, so it grows as more joins are registered.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

    string IDataDictionaryTable.Module => "Stock Control";

    string IDataDictionaryTable.ModuleShortCode => "C";

    string IDataDictionaryTable.Caption => "Batch Splits";

    string IDataDictionaryTable.TableName => "csplit";

    bool IDataDictionaryTable.IsAvailableInXRL => true;

    bool IDataDictionaryTable.IsAvailableInReportingServices => true;

    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
        get
        {
            // Deferred build keeps construction cheap when a caller never asks for columns.
            if (_fields is null)
                InitialiseFieldList();

            // Read-only wrapper over the cached list, shared by all callers.
            return _fields.AsReadOnly();
        }
    }

    /// <summary>
    /// Snapshot of joins whose ChildTable is this instance, that is, the links to parent tables.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

    /// <summary>
    /// Snapshot of joins whose ParentTable is this instance; a self-join would be counted here and
    /// in ParentJoins.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

    private void InitialiseFieldList()
    {
        // Column order here is the order Fields exposes, alphabetical by column name.
        _fields = new List<IDataDictionaryField>();

        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_cnref", caption: "Stock Reference", longCaption: "Stock Reference", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_crline", caption: "RTV Line Number", longCaption: "RTV Line Number", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_crref", caption: "RTV Reference", longCaption: "RTV Reference", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_cubref", caption: "Batch Number", longCaption: "Batch Number", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_cwref", caption: "Warehouse Ref.", longCaption: "Warehouse Ref.", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_date", caption: "Released Date", longCaption: "Released Date", dataType: FieldDataTypes.Date));
        // Declared as Int, whereas the serial-number table declares its discard column as Logical.
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_discard", caption: "Discard", longCaption: "Discard", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_loc", caption: "Location Bin No.", longCaption: "Location Bin No.", dataType: FieldDataTypes.Char));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_qty", caption: "Batch Part Quantity", longCaption: "Batch Part Quantity", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_qtyiss", caption: "Issued Quantity", longCaption: "Issued Quantity", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_qtyret", caption: "R.T.V. Quantity", longCaption: "R.T.V. Quantity", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_retdsrd", caption: "Return Discard", longCaption: "Return Discard", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_return", caption: "Has Been R.T.V.'d", longCaption: "Has Been R.T.V.'d", dataType: FieldDataTypes.Logical));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_split", caption: "Split Number", longCaption: "Split Number", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_takeadj", caption: "Last Stocktake Adjustment Qty", longCaption: "Last Stocktake Adjustment Qty", dataType: FieldDataTypes.Int));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_takedte", caption: "Last Counted Date", longCaption: "Last Counted Date", dataType: FieldDataTypes.Date));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "cz_takeqty", caption: "Last Counted Quantity", longCaption: "Last Counted Quantity", dataType: FieldDataTypes.Int));
        // The final four columns share names, captions and types with the serial-number table.
        _fields.Add(new DataDictionaryAssistantField(fieldName: "datecreated", caption: "Date created", longCaption: "Date created", dataType: FieldDataTypes.Date));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "datemodified", caption: "Date modified", longCaption: "Date modified", dataType: FieldDataTypes.Date));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "id", caption: "Unique ID", longCaption: "Unique ID", dataType: FieldDataTypes.UUID));
        _fields.Add(new DataDictionaryAssistantField(fieldName: "state", caption: "State", longCaption: "State", dataType: FieldDataTypes.XXChar));
    }
}
