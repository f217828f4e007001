/*
 * Describes one table, snoml, to the data dictionary. It gives fixed metadata (module, caption,
 * table name and availability flags), a field list built on first read, and joins. Joins come from
 * the parent database after construction through AddJoin and all go into one list. ParentJoins and
 * ChildJoins split that list by which side of each join this table sits on. Two fields carry
 * shortlists of coded values, and helper methods build them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

public class SnomlTableModel : IDataDictionaryTable
{
    /// <summary>
    /// Stays null until Fields is first read. After that the same list is reused, so the field
    /// objects are built only once per table instance.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins in both directions in one list. The parent and child views filter it on each
    /// read rather than keeping separate lists.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal SnomlTableModel(IDataDictionaryDatabase parentDatabase)
    {
        _database = parentDatabase;
    }

    /// <summary>
    /// Does not check for duplicates. Adding the same join twice makes it appear twice in Joins and
    /// in whichever filtered view matches it.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
        _joins.Add(join);
    }

    /// <summary>
    /// These members are explicit interface implementations, so they are reachable only through an
    /// IDataDictionaryTable reference. Fields, by contrast, is public on the class.
    /// </summary>
    IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

    /// <summary>
    /// Returns the backing list itself, typed as read-only. A caller holding it sees joins added
    /// later by AddJoin.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

    string IDataDictionaryTable.Module => "Sales Ledger";

    string IDataDictionaryTable.ModuleShortCode => "S";

    string IDataDictionaryTable.Caption => "Nominal Transfer";

    string IDataDictionaryTable.TableName => "snoml";

    bool IDataDictionaryTable.IsAvailableInXRL => true;

    bool IDataDictionaryTable.IsAvailableInReportingServices => true;

    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
        get
        {
            // The first read fills the list; later reads skip this step. AsReadOnly wraps the list
            // so callers cannot add to or remove from it.
            if (this._fields == null)
                this.InitialiseFieldList();

            return this._fields.AsReadOnly();
        }
    }

    /// <summary>
    /// Picks joins where this instance is the child, that is, joins leading up to a parent table.
    /// Each read builds a new snapshot list, so joins added afterwards are not in a list already
    /// returned.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins =>
        _joins.Where(j => j.ChildTable == this).ToList()
            .AsReadOnly();

    /// <summary>
    /// The mirror of ParentJoins: picks joins where this instance is the parent.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins =>
        _joins.Where(j => j.ParentTable == this).ToList()
            .AsReadOnly();

    /// <summary>
    /// The order of the Add calls fixes the order of Fields. Columns run alphabetically by name,
    /// and the two shortlisted fields are inserted at their alphabetical places through their
    /// helper methods.
    /// </summary>
    private void InitialiseFieldList()
    {
        this._fields = new List<IDataDictionaryField>();

        this._fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
        this._fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
        this._fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
        this._fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_cdesc", "Item Description", "Item Description", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_comment", "Comment", "Comment", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_date", "Date", "Date", FieldDataTypes.Date));
        this._fields.Add(Field_sx_done());
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_fcdec", "FC.Decimal Places", "FC.Decimal Places", FieldDataTypes.SmallInteger));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_fcmult", "FC.Multiply", "FC.Multiply", FieldDataTypes.Char));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_fcrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.SmallInteger));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_fcurr", "Currency", "Currency", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_fvalue", "Foreign Value", "Foreign Value", FieldDataTypes.SmallInteger));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_job", "Nominal Department", "Nominal Department", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_jrnl", "Journal  Number", "Journal  Number", FieldDataTypes.SmallInteger));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_nacnt", "Account", "Account", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_ncntr", "Cost Centre", "Cost Centre", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_nlpdate", "NL Posting Date", "NL Posting Date", FieldDataTypes.Date));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_project", "Nominal Project", "Nominal Project", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_srcco", "Source Company", "Source Company", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_tref", "Reference", "Reference", FieldDataTypes.String));
        this._fields.Add(Field_sx_type());
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_unique", "Unique ID", "Unique ID", FieldDataTypes.String));
        this._fields.Add(new Core.DataDictionaryAssistantField("sx_value", "Value", "Value", FieldDataTypes.SmallInteger));

    }

    private Core.DataDictionaryAssistantField Field_sx_done()
    {
        Core.DataDictionaryAssistantField d = new Core.DataDictionaryAssistantField("sx_done", "Transferred", "Transferred", FieldDataTypes.String);

        // The first two codes both resolve to the display text No, so either stored code reads as
        // not transferred.
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No") );
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No") );
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes") );
        // Shortlist codes belong to one field only. Here A means Advanced, while in sx_type the
        // same letter means Adjust.
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("A", "Advanced", "Advanced", "Advanced") );

        return d;
    }

    private Core.DataDictionaryAssistantField Field_sx_type()
    {
        Core.DataDictionaryAssistantField d = new Core.DataDictionaryAssistantField("sx_type", "Type", "Type", FieldDataTypes.String);

        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice") );
        // Here the second argument differs from the display text (CreditNote against Cr.Note),
        // whereas in most other entries all three texts match.
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note") );
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("A", "Adjust", "Adjust", "Adjust") );
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("R", "Receipt", "Receipt", "Receipt") );
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("D", "Discount", "Discount", "Discount") );
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("P", "Payment", "Payment", "Payment") );
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("F", "Refund", "Refund", "Refund") );
        // The second argument is written without a space (BroughtForward), while the display texts
        // use Brought Forward.
        d.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward") );

        return d;
    }


}
