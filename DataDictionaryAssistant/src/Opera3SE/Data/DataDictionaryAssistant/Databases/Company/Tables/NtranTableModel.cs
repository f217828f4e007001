/*
 * Describes the "ntran" transactions table of the Nominal Ledger module as data-dictionary
 * metadata. Fixed table facts come from constant-valued interface members. The field list is built
 * on the first read of Fields and then reused. Other code registers joins after construction
 * through AddJoin, and ParentJoins and ChildJoins filter that shared list by whether this instance
 * is the join's child or parent. Three fields carry shortlists of coded values, each built by its
 * own helper method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
public class NtranTableModel : IDataDictionaryTable
{
    /// <summary>
    /// Stays null until the first Fields read, so nothing is allocated for tables whose fields are
    /// never asked for.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins in both directions, in the order they were added. No duplicate check is made, so
    /// a join added twice is reported twice.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    /// <summary>
    /// Being internal, instances can only be created from within this assembly. The parent is
    /// stored as given, with no null check.
    /// </summary>
    internal NtranTableModel(IDataDictionaryDatabase parentDatabase)
    {
    _database = parentDatabase;
    }

    /// <summary>
    /// Called by the owning code after construction, so join lists read before all joins are added
    /// will be incomplete.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
        _joins.Add(join);
    }

    /// <summary>
    /// These members are explicit interface implementations, visible only through an
    /// IDataDictionaryTable reference, whereas Fields is also public on the class.
    /// </summary>
    IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
    /// <summary>
    /// Hands out the live list typed as read-only, so it also shows joins added after the call,
    /// unlike the filtered copies below.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
    string IDataDictionaryTable.Module => "Nominal Ledger";
    string IDataDictionaryTable.ModuleShortCode => "N";
    string IDataDictionaryTable.Caption => "Transactions";
    string IDataDictionaryTable.TableName => "ntran";
    bool IDataDictionaryTable.IsAvailableInXRL => true;
    bool IDataDictionaryTable.IsAvailableInReportingServices => true;
    /// <summary>
    /// The list is built on first access, and each read then returns a new read-only wrapper over
    /// that same list.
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
    /// Interfaces cannot overload ==, so this compares references. A join is a parent join here
    /// when this exact instance is its child. ToList snapshots the result, so later AddJoin calls
    /// do not change a collection already returned. A join with this table on both sides appears in
    /// both lists.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

    /// <summary>
    /// The order of the Add calls sets the order of Fields, which runs alphabetically by column
    /// name. Each call starts a fresh list rather than appending to an existing one.
    /// </summary>
    private void InitialiseFieldList()
    {
    _fields = new List<IDataDictionaryField>();
// Every field in this table passes the same text for both label arguments.
_fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_acnt", "Account", "Account", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_cdesc", "Item description", "Item description", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_cmnt", "Comment", "Comment", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_consol", "Consolidated", "Consolidated", FieldDataTypes.Boolean));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_distrib", "By distribution", "By distribution", FieldDataTypes.Boolean));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_entr", "Entry Date", "Entry Date", FieldDataTypes.Date));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_fcdec", "FC.Decimals", "FC.Decimals", FieldDataTypes.Integer));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_fcmult", "FC.Multiply", "FC.Multiply", FieldDataTypes.Boolean));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_fcrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.Decimal));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_fcurr", "Currency", "Currency", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_fvalue", "Foreign Value", "Foreign Value", FieldDataTypes.Decimal));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_inp", "Input By", "Input By", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_job", "Nominal Department", "Nominal Department", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_jrnl", "Journal Number", "Journal Number", FieldDataTypes.Integer));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_period", "Period", "Period", FieldDataTypes.Integer));
// Fields with shortlists are built by helpers, but are still added at their alphabetical position
// so the ordering holds.
_fields.Add(Field_nt_perpost());
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_posttyp", "Ledger Transaction Type", "Ledger Transaction Type", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_prevyr", "Prev Year Transact", "Prev Year Transact", FieldDataTypes.Boolean));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_project", "Nominal Project", "Nominal Project", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_pstgrp", "Posting Group", "Posting Group", FieldDataTypes.Integer));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_pstid", "Posting ID", "Posting ID", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_recjrnl", "Rectified Journal Number", "Rectified Journal Number", FieldDataTypes.Integer));
_fields.Add(Field_nt_rectify());
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_recurr", "Recurring Jrnl", "Recurring Jrnl", FieldDataTypes.Boolean));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_ref", "Reference", "Reference", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_rvrse", "Reversing Jrnl", "Reversing Jrnl", FieldDataTypes.Boolean));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_srcco", "Source Company", "Source Company", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_srcnlid", "Source Journal Id", "Source Journal Id", FieldDataTypes.Integer));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_subt", "SubType", "SubType", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_trnref", "Trans. Reference", "Trans. Reference", FieldDataTypes.Text));
_fields.Add(Field_nt_trtype());
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_type", "Type", "Type", FieldDataTypes.Text));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_value", "Value", "Value", FieldDataTypes.Decimal));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_vatanal", "VAT Analysis", "VAT Analysis", FieldDataTypes.Boolean));
_fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_year", "Year", "Year", FieldDataTypes.Integer));
// Uses the RecordDeletedFlag type instead of Text, so this column is marked apart from ordinary
// data.
_fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordDeletedFlag));
    } 

    /// <summary>
    /// An integer field whose shortlist maps stored codes to names and labels. The codes are passed
    /// as strings ("0" to "3") even though the field type is Integer.
    /// </summary>
    private Databases.Core.DataDictionaryAssistantField Field_nt_perpost()
    {
        // Each call builds a new field and a new shortlist, so callers outside InitialiseFieldList
        // would get separate instances.
        var field = new Databases.Core.DataDictionaryAssistantField("nt_perpost", "Period Posted To Ind.", "Period Posted To Ind.", FieldDataTypes.Integer);
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("0", "CurrentPeriod", "Current period", "Current period"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("1", "PriorPeriod", "Prior period", "Prior period"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("2", "NextPeriod", "Next period", "Next period"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("3", "MoreThanOnePeriodAdvance", "More than one period advance", "More than one period advance"));
        return field;
    }
/// <summary>
/// Same pattern as Field_nt_perpost, with five contiguous codes from "0" to "4".
/// </summary>
private Databases.Core.DataDictionaryAssistantField Field_nt_rectify()
    {
        var field = new Databases.Core.DataDictionaryAssistantField("nt_rectify", "Rectification", "Rectification", FieldDataTypes.Integer);
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("0", "Standard", "Standard", "Standard"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("1", "Rectified", "Rectified", "Rectified"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("2", "Reversal", "Reversal", "Reversal"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("3", "Reposting", "Reposting", "Reposting"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("4", "Reanalysed", "Reanalysed", "Reanalysed"));
        return field;
    }
/// <summary>
/// A text field whose codes are single letters. They are not contiguous (A, B, C, F, J, P, S, W),
/// so a code cannot be worked out from a position in the list.
/// </summary>
private Databases.Core.DataDictionaryAssistantField Field_nt_trtype()
    {
        // Declared as Text, not Integer, because its codes are letters, unlike the other two
        // shortlist fields.
        var field = new Databases.Core.DataDictionaryAssistantField("nt_trtype", "Trans Type", "Trans Type", FieldDataTypes.Text);
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("A", "CashBook", "CashBook", "CashBook"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("C", "Stock", "Stock", "Stock"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("F", "Asset", "Asset", "Asset"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("J", "Journal", "Journal", "Journal"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purchase", "Purchase"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("S", "Sales", "Sales", "Sales"));
        field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("W", "Payroll", "Payroll", "Payroll"));
        return field;
    }
}
}
