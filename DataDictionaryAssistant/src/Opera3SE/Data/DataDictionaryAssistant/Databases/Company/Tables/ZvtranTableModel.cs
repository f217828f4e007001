/*
 * Describes one table, "zvtran", to the data dictionary assistant: fixed names and flags, its
 * fields with their data types, and the joins that link it to other tables. Most metadata is
 * constant text returned through explicit IDataDictionaryTable members. The field list is built
 * once, on the first read of Fields, by InitialiseFieldList, which calls three helper methods for
 * the fields that carry shortlists of allowed codes. Joins arrive from outside through AddJoin and
 * are kept in one list. ParentJoins and ChildJoins filter that list by which side of each join
 * this instance sits on.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using Databases.Core;
    /// <summary>
    /// Every member except Fields is an explicit interface implementation, so code that holds the
    /// concrete type sees only Fields and AddJoin. Everything else needs an IDataDictionaryTable
    /// reference.
    /// </summary>
    public class ZvtranTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. InitialiseFieldList then assigns a filled list,
        /// so the field objects are built at most once per instance.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// Set once in the constructor and returned unchanged by Database. Whatever the caller
        /// passes, including null, is what Database reports.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Created up front so AddJoin works straight after construction. It holds every join
        /// added, whichever side of the join this table sits on.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in the same assembly can create the model. That code also owns
        /// the database object passed in.
        /// </summary>
        internal ZvtranTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or for whether this table is part of the join.
        /// Adding the same join twice makes it appear twice in Joins and in whichever filtered view
        /// matches it. A join naming neither side as this table shows up only in Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so joins added later through AddJoin show up
        /// in a collection a caller already holds.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        /// <summary>
        /// These metadata values are constants: every call returns the same text or flag, and none
        /// of them depends on the database or the joins.
        /// </summary>
        string IDataDictionaryTable.Module => "System";

        string IDataDictionaryTable.ModuleShortCode => "Y";

        string IDataDictionaryTable.Caption => "VAT Transactions";

        string IDataDictionaryTable.TableName => "zvtran";

        bool IDataDictionaryTable.IsAvailableInXRL => true;

        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        /// <summary>
        /// Public, unlike the other members, and lazily filled. The first read runs
        /// InitialiseFieldList. Later reads skip it and wrap the same list in a fresh read-only
        /// view, so the order of fields is the order they were added there.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Joins in which this table is the child, that is, the ones that point to its parents. The
        /// == test compares interface references, so a join matches only if it holds this exact
        /// instance. ToList takes a snapshot, so unlike Joins the result ignores joins added after
        /// the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// The mirror of ParentJoins: it keeps joins whose parent is this exact instance, one per
        /// child table that joins to it. It is also a snapshot taken at the time of the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Builds all 72 fields, one per Add, in the order Fields will return them. The four
        /// unprefixed columns come first, then the va_ columns in alphabetical order. The three
        /// fields with shortlists are built by helper methods and added at their alphabetical
        /// places, so any new field should be placed the same way to keep the order.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A new list is assigned before anything is added, so calling this again would replace
            // the field objects rather than append duplicates.
            _fields = new List<IDataDictionaryField>();
            // The arguments are the column name, two captions, which carry the same text for every
            // field here, and the data type from FieldDataTypes.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            // The only Autoinc field in the table. The other audit columns around it are DateTime
            // and Blob.
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Autoinc));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Blob));
            _fields.Add(new Core.DataDictionaryAssistantField("va_account", "Account", "Account", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            // Unlike its neighbours, this field is built by Field_va_adjsv because it needs
            // shortlist values attached before it is added.
            _fields.Add(Field_va_adjsv());
            _fields.Add(new Core.DataDictionaryAssistantField("va_anvat", "VAT Code", "VAT Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_box1", "Output tax", "Output tax", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_box2", "EC acquisitions tax", "EC acquisitions tax", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_box4", "Input tax", "Input tax", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_box6", "Outputs", "Outputs", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_box7", "Inputs", "Inputs", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_box8", "EC supplies value", "EC supplies value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_box9", "EC acquisitions val", "EC acquisitions val", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_cmmesl2", "Services submit date ESL", "Services submit date ESL", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_commadj", "Committed Adjustment", "Committed Adjustment", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_commesl", "Commit Date ESL", "Commit Date ESL", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_commod", "Commodity Code", "Commodity Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_commrc", "Committed RCSL Date to QUASALIX", "Committed RCSL Date to QUASALIX", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_commssd", "Commit Date SD", "Commit Date SD", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_commvat", "Commit Date VAT 100", "Commit Date VAT 100", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_cost", "Cost Value", "Cost Value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_country", "Destination Country", "Destination Country", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_ctryorg", "Origin Country", "Origin Country", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_delterm", "Delivery Terms", "Delivery Terms", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_domrc", "Domestic RC", "Domestic RC", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_done", "VAT Transferred", "VAT Transferred", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_eslproc", "Process Item ESL", "Process Item ESL", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_eslsupp", "Include in ESL", "Include in ESL", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_esltrig", "Triang Item ESL", "Triang Item ESL", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_except", "Exception Flag", "Exception Flag", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_export", "Exported VAT", "Exported VAT", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_fccost", "Foreign Cost", "Foreign Cost", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_fcdec", "Decimals", "Decimals", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_fcurr", "Foreign Currency", "Foreign Currency", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_fcval", "Foreign Value", "Foreign Value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_fcvat", "Foreign VAT", "Foreign VAT", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_import", "Imported VAT", "Imported VAT", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_interbr", "Inter Branch ?", "Inter Branch ?", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_laccnt", "Ledger Account", "Ledger Account", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            // The only Varchar field. The other text fields in this table use Character.
            _fields.Add(new Core.DataDictionaryAssistantField("va_memo", "Memo", "Memo", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Varchar));
            _fields.Add(new Core.DataDictionaryAssistantField("va_netmass", "Net Mass in Kgs.", "Net Mass in Kgs.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_nrthire", "Northern Ireland", "Northern Ireland", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_ovrdate", "Transfer Date", "Transfer Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_pvaimp", "PVA import", "PVA import", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_regctry", "VAT Reg Country Pref", "VAT Reg Country Pref", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_regvat", "VAT Reg", "VAT Reg", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_reverse", "Reverse Jnl Flag", "Reverse Jnl Flag", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            // This field and va_servp, added next, share the same caption text. Only the column
            // name tells them apart, so look fields up by name rather than by caption.
            _fields.Add(new Core.DataDictionaryAssistantField("va_serv", "Reverse Chrg Services VAT code", "Reverse Chrg Services VAT code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_servp", "Reverse Chrg Services VAT code", "Reverse Chrg Services VAT code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_setdisc", "Max Settlement Disc", "Max Settlement Disc", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_snapdt", "Snapshot Date", "Snapshot Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_snapex", "Snapshot Exception", "Snapshot Exception", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            // Built by Field_va_source, which attaches the allowed source codes.
            _fields.Add(Field_va_source());
            _fields.Add(new Core.DataDictionaryAssistantField("va_ssdfval", "Foreign SD value", "Foreign SD value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_ssdpost", "Post Process SD", "Post Process SD", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_ssdpre", "Pre Process SD", "Pre Process SD", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_ssdsupp", "Include in SD", "Include in SD", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Decimal));
            _fields.Add(new Core.DataDictionaryAssistantField("va_ssdval", "SD value", "SD value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_suppqty", "Supp. Units", "Supp. Units", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_taxdate", "Tax Point", "Tax Point", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_transac", "Nature of Transact.", "Nature of Transact.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_transc2", "Nature of Transact. 2nd code", "Nature of Transact. 2nd code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_transpt", "Mode of Transport", "Mode of Transport", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_trdate", "Transaction Date", "Transaction Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.DateTime));
            _fields.Add(new Core.DataDictionaryAssistantField("va_trref", "Reference", "Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            // Built by Field_va_trtype, which attaches the nine transaction type codes.
            _fields.Add(Field_va_trtype());
            _fields.Add(new Core.DataDictionaryAssistantField("va_trvalue", "Value", "Value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_vatctry", "VAT Country Type", "VAT Country Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            _fields.Add(new Core.DataDictionaryAssistantField("va_vatrate", "VAT Rate", "VAT Rate", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
            _fields.Add(new Core.DataDictionaryAssistantField("va_vattype", "VAT Code Type", "VAT Code Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
            // The last field. Nothing runs after this, so the list is complete as soon as the
            // method returns.
            _fields.Add(new Core.DataDictionaryAssistantField("va_vatval", "VAT Value", "VAT Value", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double));
        }

        /// <summary>
        /// Creates the va_adjsv field and attaches three shortlist entries before handing it back
        /// to InitialiseFieldList. Each entry takes the stored code, a name, and two display texts.
        /// </summary>
        private Core.DataDictionaryAssistantField Field_va_adjsv()
        {
            // Declared as Double, yet the shortlist codes below are given as the strings "0", "1"
            // and "2". Each code is passed as text whatever the field's data type.
            var field = new Core.DataDictionaryAssistantField("va_adjsv", "Sett. Disc. VAT Adj.", "Sett. Disc. VAT Adj.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double);
            // Code "0" is the entry for no adjustment. The two non-zero codes that follow mark the
            // settlement discount and general VAT adjustment kinds.
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("0", "NoAdjustment", "No Adjustment", "No Adjustment"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("1", "SettDiscVATAdjustment", "Settlement DiscountountVAT Adjustment", "Settlement DiscountountVAT Adjustment"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("2", "GeneralVATAdjustment", "General VAT Adjustment", "General VAT Adjustment"));
            return field;
        }

        /// <summary>
        /// Creates the va_source field with three single-letter codes, N, P and S, one for each
        /// entry below.
        /// </summary>
        private Core.DataDictionaryAssistantField Field_va_source()
        {
            // Character type, matching the single-letter codes stored for this column.
            var field = new Core.DataDictionaryAssistantField("va_source", "Source", "Source", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character);
            // Entries keep the order they are added in, N, then P, then S, which is the order the
            // field reports its shortlist.
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("N", "Nominal", "Nominal", "Nominal"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purchase", "Purchase"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("S", "Sales", "Sales", "Sales"));
            return field;
        }

        /// <summary>
        /// Creates the va_trtype field with nine single-letter codes. Shortlists belong to each
        /// field, so "P" means Payment here while the same letter means Purchase in va_source.
        /// </summary>
        private Core.DataDictionaryAssistantField Field_va_trtype()
        {
            var field = new Core.DataDictionaryAssistantField("va_trtype", "Type", "Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character);
            // Code "I" comes first. The remaining eight entries follow in the order added, which
            // is not alphabetical by code.
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
            // Here the name is "CreditNote", while both display texts use the shorter "Cr.Note".
            // Every other entry in this list repeats the same text three times.
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("A", "Adjust", "Adjust", "Adjust"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("R", "Receipt", "Receipt", "Receipt"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("D", "Discount", "Discount", "Discount"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("P", "Payment", "Payment", "Payment"));
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("F", "Refund", "Refund", "Refund"));
            // Code "B" gets a two-word caption while its name runs the words together, as
            // "VATAdjustment" does below.
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward"));
            // Code "J" is added last, so it is the final entry in the shortlist before the field
            // is returned.
            field.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("J", "VATAdjustment", "VAT adjustment", "VAT adjustment"));
            return field;
        }
    }
}
