using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Concrete model definition for the zxchg table (Exchange Rates).
    /// </summary>
    public class ZxchgTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which then builds the list once and keeps it for
        /// later reads.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Filled only through AddJoin; the same list backs Joins, ParentJoins and ChildJoins, so a
        /// join added later shows up in all three.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Constructor for the exchange rates table definition; only allows internal access (within this assembly)
        /// </summary>
        internal ZxchgTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No check for null or for a join added twice; either goes into the list as given and is
        /// returned by Joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Read-only: Gets the parent database of which this table is part.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Read-only: Gets a list of all joins registered for this table.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Hands out the live list, so a caller that casts it back to List can change the joins
            // this table holds.
            get { return _joins; }
        }

        /// <summary>
        /// Read-only: Gets the default module for this table
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        /// <summary>
        /// Read-only: Gets the default module short-code for this table
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "Y"; }
        }

        /// <summary>
        /// Read-only: Caption (display name) for this table
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "Exchange Rates"; }
        }

        /// <summary>
        /// Read-only: Index (short) name for this table
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "zxchg"; }
        }

        /// <summary>
        /// Read-only: Flag - if true, this table is available as a node in an Explorer Report Layout
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        /// <summary>
        /// Read-only: Flag - if true, this table is available in Report Generator (Reporting Service)
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// Read-only: Gets a collection describing all available fields in this table
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build on first access; two threads reading at once could each build a list
                // and one would replace the other, since nothing locks here.
                if (_fields == null) InitialiseFieldList();

                // AsReadOnly wraps the cached list without copying it, so callers see one shared
                // field set but cannot add to it.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Read-only: Gets a collection of joins in which this table is the child entity (if any).
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Compares by reference, so only joins whose ChildTable is this very instance count;
            // another ZxchgTableModel for the same table is not matched.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Read-only: Gets a collection of joins in which this table is the parent entity (if any).
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Filters the same join list by ParentTable; a join pointing this table at itself
            // would appear here and in ParentJoins.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Set up all public properties for the fields which can be declared by explorer layouts for users of the system
        /// </summary>
        private void InitialiseFieldList()
        {
            // Field order here is the order Fields returns, sorted by field name with the base
            // columns first.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            // Id is the only Autoincrement field in this table.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Autoincrement));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Byte));
            _fields.Add(new DataDictionaryAssistantField("xc_curr", "Currency Code", "Currency Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_dec", "Dec.Places", "Dec.Places", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("xc_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_dldate", "Date of Download", "Date of Download", FieldDataTypes.DateTime));
            // Download time is held as a string, apart from the DateTime download date.
            _fields.Add(new DataDictionaryAssistantField("xc_dltime", "Time of Download", "Time of Download", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_dluser", "Download User", "Download User", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_enrate", "EMU NL Exch.Rate", "EMU NL Exch.Rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("xc_eprate", "EMU PL Exch.Rate", "EMU PL Exch.Rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("xc_esrate", "EMU SL Exch.Rate", "EMU SL Exch.Rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("xc_fstrlng", "Sterling as Frgn Curr", "Sterling as Frgn Curr", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("xc_home", "Home Currency", "Home Currency", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("xc_mult", "Multiply Rate", "Multiply Rate", FieldDataTypes.Double));
            _fields.Add(new DataDictionaryAssistantField("xc_nnom", "NL Nominal Account", "NL Nominal Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_nrate", "NL Exchange Rate", "NL Exchange Rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("xc_passwd", "EMU Password", "EMU Password", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_plnlco", "Purch - Nominal Link", "Purch - Nominal Link", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_pnom", "PL Nominal Account", "PL Nominal Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_prate", "PL Exchange Rate", "PL Exchange Rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("xc_slnlco", "Sales - Nominal Link", "Sales - Nominal Link", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_snom", "SL Nominal Account", "SL Nominal Account", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("xc_srate", "SL Exchange Rate", "SL Exchange Rate", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("xc_triang", "Triangulation Date", "Triangulation Date", FieldDataTypes.DateTime));
        }

    }
}
