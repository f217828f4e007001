/*
 * Describes the iparm table to a data dictionary: its fixed captions and module codes, its joins
 * to other tables, and its 58 columns with their data types and, where given, shortlists of
 * allowed codes. The owning database passes itself to the internal constructor and then registers
 * joins through AddJoin. ParentJoins and ChildJoins later split that one join list by which side
 * of each join refers to this instance. The column list is built only on the first read of Fields.
 * InitialiseFieldList adds plain columns directly and calls a private factory method for each
 * column that carries a shortlist. Every interface member shown except Fields is implemented
 * explicitly, so those members are reached only through an IDataDictionaryTable reference.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using global::Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using global::Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The constructor is internal, so instances can only be created from inside the same assembly,
    /// typically by the database object that owns the table.
    /// </summary>
    public class IparmTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read. From then on it is non-null and keeps the same
        /// list, so every later read returns the same field objects.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// The null initialiser is overwritten at once by the constructor. The constructor accepts
        /// whatever it is given, including null, without checking.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join passed to AddJoin, in the order added, whichever side of the join this
        /// table is on. ParentJoins and ChildJoins filter this list again on every read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The database reference is stored as given and is returned unchanged by Database. Nothing
        /// here adds this table to that database, so keeping the two sides consistent is the
        /// caller's job.
        /// </summary>
        internal IparmTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Returns the backing list itself behind a read-only interface, not a copy. Joins added
        /// later through AddJoin therefore show up in a reference obtained earlier. Calling AddJoin
        /// while that reference is being enumerated makes List&lt;T&gt; throw
        /// InvalidOperationException.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return this._joins; }
        }

        /// <summary>
        /// There is no duplicate or null check. The same join added twice appears twice in Joins
        /// and in whichever filtered list it matches. A null entry makes ParentJoins and ChildJoins
        /// throw NullReferenceException, because both read a property of every entry.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        /// <summary>
        /// Module, ModuleShortCode, Caption, TableName and both availability flags return
        /// constants. Every instance reports the same values whatever database it belongs to.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Invoicing/SOP"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "I"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Options"; }
        }

        /// <summary>
        /// Column names below use this table name's two-letter stem as an ip_ prefix. The
        /// exceptions are the four shared columns datecreated, datemodified, id and state.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "iparm"; }
        }

        /// <summary>
        /// Both availability flags are false, so any caller that filters tables on either flag
        /// leaves this table out.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        /// <summary>
        /// The list is built lazily, so the 58 field objects are created once per table instance,
        /// on the first read. Each read wraps the same list in a new ReadOnlyCollection. Callers
        /// cannot add or remove entries, but they share the field objects themselves.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the null test guards initialisation. Once built, the list is never rebuilt,
                // even if the field objects are changed through references handed out earlier.
                if (this._fields == null)
                    this.InitialiseFieldList();

                return this._fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps the joins whose ChildTable is this instance, that is, joins leading from this
        /// table up to a parent. The == here compares references, so a different object describing
        /// the same iparm table does not match.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // ToList copies the matches into a new list on every call. The result is a
                // snapshot that later AddJoin calls do not change. When nothing matches, it is an
                // empty list, not null.
                return (
                    from j in this._joins
                    where j.ChildTable == this
                    select j).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// This mirrors ParentJoins, keeping joins whose ParentTable is this instance. A join
        /// naming this instance on both sides appears in both lists. A join naming it on neither
        /// side appears only in Joins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return (
                    from j in this._joins
                    where j.ParentTable == this
                    select j).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Builds the column list in ascending order of column name: datecreated, datemodified, id,
        /// then the ip_ columns, then state. Fields exposes them in that order. Calling this a
        /// second time would replace the list, while wrappers returned earlier would still point at
        /// the old one.
        /// </summary>
        private void InitialiseFieldList()
        {
            this._fields = new List<IDataDictionaryField>();

            // The shared bookkeeping columns use their own FieldDataTypes members (Date, ID and,
            // at the end, RECORD_STATE) rather than String or Numeric.
            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.ID));
            // Columns limited to a fixed set of codes come from the Field_ factory methods further
            // down. The inline columns are constructed with no shortlist at all.
            this._fields.Add(this.Field_ip_adar());
            this._fields.Add(this.Field_ip_all2pik());
            this._fields.Add(this.Field_ip_autoext());
            this._fields.Add(this.Field_ip_batchex());
            // Inline String columns such as this one carry no shortlist, so the dictionary places
            // no limit on their values.
            this._fields.Add(new DataDictionaryAssistantField("ip_cashacc", "Cash Account", "Cash Account", FieldDataTypes.String));
            // The next two columns, ip_cnor2dl and ip_cnor2in, share the caption Consolidate
            // Orders. Only the column name tells them apart, so any lookup must use the name.
            this._fields.Add(this.Field_ip_cndl2in());
            this._fields.Add(this.Field_ip_cnor2dl());
            this._fields.Add(this.Field_ip_cnor2in());
            this._fields.Add(this.Field_ip_condate());
            this._fields.Add(new DataDictionaryAssistantField("ip_credno", "Credit Number", "Credit Number", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("ip_deliv", "Delivery Number", "Delivery Number", FieldDataTypes.String));
            this._fields.Add(this.Field_ip_delivry());
            this._fields.Add(new DataDictionaryAssistantField("ip_docno", "Document Number", "Document Number", FieldDataTypes.String));
            this._fields.Add(this.Field_ip_forceal());
            this._fields.Add(this.Field_ip_forward());
            this._fields.Add(this.Field_ip_headfir());
            // Some yes/no style columns, such as this one and ip_incsoline, are typed Boolean with
            // no shortlist. The factory-built flags are typed String and list Y and N codes.
            // Moving a column from one style to the other therefore changes its reported type, not
            // just its labels.
            this._fields.Add(new DataDictionaryAssistantField("ip_igstcr", "Batch Ignore Cr and Stop", "Batch Ignore Cr and Stop", FieldDataTypes.Boolean));
            this._fields.Add(this.Field_ip_immedpr());
            this._fields.Add(new DataDictionaryAssistantField("ip_incsoline", "S/O lines on deliveries", "S/O lines on deliveries", FieldDataTypes.Boolean));
            this._fields.Add(new DataDictionaryAssistantField("ip_invno", "Invoice Number", "Invoice Number", FieldDataTypes.String));
            this._fields.Add(this.Field_ip_lrecalc());
            this._fields.Add(new DataDictionaryAssistantField("ip_ltexchr", "Latest SL Exch. Rate", "Latest SL Exch. Rate", FieldDataTypes.Boolean));
            // Numeric columns without a shortlist, like ip_minmarg and ip_months, accept any
            // number as far as this description goes.
            this._fields.Add(new DataDictionaryAssistantField("ip_minmarg", "Minimum margin", "Minimum margin", FieldDataTypes.Numeric));
            this._fields.Add(new DataDictionaryAssistantField("ip_months", "Display Last No of Months Data", "Display Last No of Months Data", FieldDataTypes.Numeric));
            this._fields.Add(new DataDictionaryAssistantField("ip_orderno", "Order Number", "Order Number", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("ip_ordstop", "Stop Orders being processed", "Stop Orders being processed", FieldDataTypes.Boolean));
            this._fields.Add(new DataDictionaryAssistantField("ip_osinv", "Include Uninvoiced Delvs", "Include Uninvoiced Delvs", FieldDataTypes.Boolean));
            // ip_ovrallc is typed String but, unlike the factory-built columns, is given no
            // shortlist here.
            this._fields.Add(new DataDictionaryAssistantField("ip_ovrallc", "Suggest allocated/picked Qty", "Suggest allocated/picked Qty", FieldDataTypes.String));
            this._fields.Add(this.Field_ip_picking());
            this._fields.Add(new DataDictionaryAssistantField("ip_pickqty", "Pick on Quantity", "Pick on Quantity", FieldDataTypes.Boolean));
            this._fields.Add(this.Field_ip_porddoc());
            this._fields.Add(this.Field_ip_porders());
            this._fields.Add(this.Field_ip_pordreq());
            this._fields.Add(new DataDictionaryAssistantField("ip_profno", "Proforma Number", "Proforma Number", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("ip_quotno", "Quotation Number", "Quotation Number", FieldDataTypes.String));
            this._fields.Add(this.Field_ip_restric());
            this._fields.Add(this.Field_ip_save());
            // ip_shipdate and ip_shipseq are the only Numeric columns here that carry shortlists.
            this._fields.Add(this.Field_ip_shipdate());
            this._fields.Add(this.Field_ip_shipseq());
            this._fields.Add(this.Field_ip_showcst());
            this._fields.Add(this.Field_ip_showsp());
            this._fields.Add(new DataDictionaryAssistantField("ip_speclst", "Special List", "Special List", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("ip_specrt2", "Special Function 2", "Special Function 2", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("ip_specrtn", "Special Function", "Special Function", FieldDataTypes.String));
            this._fields.Add(this.Field_ip_stkmemo());
            this._fields.Add(this.Field_ip_suggasm());
            // ip_updst is the only factory-built column whose shortlist has two codes and no blank
            // or N entry.
            this._fields.Add(this.Field_ip_updst());
            this._fields.Add(new DataDictionaryAssistantField("ip_updtran", "Transactions Updated", "Transactions Updated", FieldDataTypes.Boolean));
            this._fields.Add(this.Field_ip_userdel());
            this._fields.Add(this.Field_ip_userinv());
            this._fields.Add(this.Field_ip_userord());
            this._fields.Add(this.Field_ip_whedit());
            this._fields.Add(this.Field_ip_wordreq());
            this._fields.Add(new DataDictionaryAssistantField("ip_wrnmarg", "Margin warning opt.", "Margin warning opt.", FieldDataTypes.String));
            // The record-state column is added last, keeping the list in name order.
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RECORD_STATE));
        }

        /// <summary>
        /// Each call builds a new field object, so two calls give two independent fields. Most
        /// factories below follow this pattern of three entries with first arguments "", "N" and
        /// "Y". The blank and "N" entries both carry No in their last two arguments, while their
        /// second arguments differ only in letter case ("no" against "No").
        /// </summary>
        private DataDictionaryAssistantField Field_ip_adar()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_adar", "Additional Date/Ref", "Additional Date/Ref", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// This uses the same three-entry Y/N shortlist as Field_ip_adar; only the column name and
        /// caption differ.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_all2pik()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_all2pik", "Picking After Allocs", "Picking After Allocs", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_autoext()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_autoext", "Auto Extension", "Auto Extension", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_batchex()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_batchex", "Exclusive Batch Opt.", "Exclusive Batch Opt.", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// ip_cndl2in and the two consolidation columns after it all use the three-entry Y/N
        /// shortlist. Only ip_cnor2dl and ip_cnor2in share a caption.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_cndl2in()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_cndl2in", "Consolidate Delivery", "Consolidate Delivery", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_cnor2dl()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_cnor2dl", "Consolidate Orders", "Consolidate Orders", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// The caption matches Field_ip_cnor2dl exactly, so the column name is the only key that
        /// separates the two fields.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_cnor2in()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_cnor2in", "Consolidate Orders", "Consolidate Orders", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// Despite the column name, its shortlist holds Y/N codes and it is typed String, not Date.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_condate()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_condate", "Contract Inv Date", "Contract Inv Date", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// The shortlist entries are added in the order blank, N, Y. Any caller that displays them
        /// in list order shows them in that sequence.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_delivry()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_delivry", "Delivery Process", "Delivery Process", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_forceal()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_forceal", "Force Orders", "Force Orders", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// Another plain Y/N flag. Editing the entries here changes only this column, because each
        /// factory builds its own entry objects.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_forward()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_forward", "Forward", "Forward", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_headfir()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_headfir", "Process Header First", "Process Header First", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// Each factory is called once, from InitialiseFieldList, in name order.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_immedpr()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_immedpr", "Print Immediately", "Print Immediately", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_lrecalc()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_lrecalc", "Runtime Line Recalc", "Runtime Line Recalc", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_picking()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_picking", "Picking Indicator", "Picking Indicator", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// The three purchase-order related columns (ip_porddoc, ip_porders, ip_pordreq) each carry
        /// the same three-entry shortlist.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_porddoc()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_porddoc", "Allow P/O Documents", "Allow P/O Documents", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_porders()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_porders", "Allow P/Orders", "Allow P/Orders", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_pordreq()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_pordreq", "Allow P/O Requests", "Allow P/O Requests", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// The caption is unrelated in wording to the column name, so search for this column by
        /// name rather than caption.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_restric()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_restric", "Available Allocate", "Available Allocate", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// Four codes are listed: A, F, M and N. There is no blank entry, so an empty stored value
        /// matches none of them, unlike the Y/N flags.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_save()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_save", "Save Invoices", "Save Invoices", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "All", "All", "All"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "FreeStocky", "Free Stock", "Free Stock"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "MinimumStock", "Minimum Stock", "Minimum Stock"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "None", "None", "None"));
            return result;
        }

        /// <summary>
        /// The column is Numeric, yet its codes are given as text. A stored value of 2 corresponds
        /// to the entry whose first argument is "2", captioned Date.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_shipdate()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_shipdate", "Shipping Label date default", "Shipping Label date default", FieldDataTypes.Numeric);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoDefault", "No Default", "No Default"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Number", "Number", "Number"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Date", "Date", "Date"));
            return result;
        }

        /// <summary>
        /// There are five codes, 0 to 4. Code 4's caption combines those of codes 2 and 3
        /// (Deliveries And Invoices), and 0 means no default, as in ip_shipdate.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_shipseq()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_shipseq", "Shipping label sequence defaut", "Shipping label sequence defaut", FieldDataTypes.Numeric);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NoDefault", "No Default", "No Default"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Orders", "Orders", "Orders"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Deliveries", "Deliveries", "Deliveries"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Invoices", "Invoices", "Invoices"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "DeliveriesAndInvoices", "Deliveries And Invoices", "Deliveries And Invoices"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_showcst()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_showcst", "Show Cost Margin", "Show Cost Margin", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// This matches Field_ip_showcst entry for entry; the two differ only in column name and
        /// caption.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_showsp()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_showsp", "Show Selling Price", "Show Selling Price", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_stkmemo()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_stkmemo", "Stock Memos on SCR", "Stock Memos on SCR", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_suggasm()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_suggasm", "Suggest Assembly Qty", "Suggest Assembly Qty", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_updst()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_updst", "Update Stock", "Update Stock", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "DeliveryNote", "Delivery Note", "Delivery Note"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
            return result;
        }

        /// <summary>
        /// ip_userdel, ip_userinv and ip_userord each get a separate three-entry Y/N shortlist
        /// built the same way.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_userdel()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_userdel", "Override Delivery No", "Override Delivery No", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_userinv()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_userinv", "Override Invoice No.", "Override Invoice No.", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        private DataDictionaryAssistantField Field_ip_userord()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_userord", "User Order", "User Order", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// The caption mentions a flag; the field is typed String and carries the usual blank, N
        /// and Y entries.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_whedit()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_whedit", "Edit Line W/H Flag", "Edit Line W/H Flag", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }

        /// <summary>
        /// This is the last factory, and its column is added just before ip_wrnmarg and state in
        /// InitialiseFieldList.
        /// </summary>
        private DataDictionaryAssistantField Field_ip_wordreq()
        {
            DataDictionaryAssistantField result = new DataDictionaryAssistantField("ip_wordreq", "Allow W/O Requests", "Allow W/O Requests", FieldDataTypes.String);
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            return result;
        }
    }
}
