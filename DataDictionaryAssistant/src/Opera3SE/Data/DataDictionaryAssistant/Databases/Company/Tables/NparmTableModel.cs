/*
 * Describes the nparm table to the data dictionary through IDataDictionaryTable, so callers can
 * read its metadata, fields and joins without knowing the concrete class. Module, short code,
 * caption, table name and the two availability flags are constant getters. The parent database is
 * captured once by the constructor. The field list is built lazily on the first read of Fields and
 * then reused. Joins are pushed in from outside through AddJoin, and each read of ParentJoins or
 * ChildJoins filters that one list by comparing the join's table references with this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most interface members are implemented explicitly, so they are reachable only through an
    /// IDataDictionaryTable reference; Fields is public and AddJoin is internal, so both are also
    /// callable on the class itself.
    /// </summary>
    public class NparmTableModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        #region Class fields

        /// <summary>
        /// Stays null until the first read of Fields, which calls InitialiseFieldList; null
        /// therefore means "not built yet" rather than "no fields".
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;
        /// <summary>
        /// Assigned only in the constructor and never checked, so a null parentDatabase is returned
        /// as-is by Database.
        /// </summary>
        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join that involves this table, whether this table is the parent or the child
        /// side; created eagerly so AddJoin and the join properties never meet a null list.
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        #endregion Class fields

        #region Constructor

        /// <summary>
        /// Internal, so only code in the same assembly can create the model and tie it to its
        /// database.
        /// </summary>
        internal NparmTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
		    _database = parentDatabase;
        }

		#endregion Constructor

        #region Method to add the joins that this table is referenced in

        /// <summary>
        /// Appends without checking for duplicates, so adding the same join twice makes it appear
        /// twice in Joins, ParentJoins and ChildJoins; a null join is stored too and would then
        /// throw NullReferenceException inside the ParentJoins and ChildJoins queries when
        /// j.ChildTable or j.ParentTable is read.
        /// </summary>
        internal void AddJoin(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion Method to add the joins that this table is referenced in

        #region IDataDictionary interface members

        /// <summary>
        /// Returns the database passed to the constructor; it cannot change afterwards because no
        /// setter or other assignment exists.
        /// </summary>
        CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Hands back the live list typed as a read-only collection rather than a snapshot, so
        /// joins added later through AddJoin show up in a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get
            {
                return (_joins);
            }
        }

        /// <summary>
        /// Constant module name; it goes with the one-letter code returned by ModuleShortCode
        /// below.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get
            {
                return "Nominal Ledger";
            }
        }

        /// <summary>
        /// Constant short code paired with the Module value "Nominal Ledger".
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "N";
            }
        }

        /// <summary>
        /// Display caption for the table, distinct from the physical name returned by TableName.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            get
            {
                return "Options";
            }
        }

        /// <summary>
        /// Physical table name; most field names below carry the matching "np_" prefix, while the
        /// audit columns and state do not.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get
            {
                return "nparm";
            }
        }

        /// <summary>
        /// Constant true: this table is always offered as available in XRL.
        /// </summary>
        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return (true);
            }
        }

        /// <summary>
        /// Constant true, as with IsAvailableInXRL, so both outputs always include this table.
        /// </summary>
        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return (true);
            }
        }

        #endregion IDataDictionary interface members

        #region Fields property

        /// <summary>
        /// The first read builds the list; later reads reuse it. Each call wraps the same
        /// underlying list in a new read-only view, so the field order is exactly the insertion
        /// order used in InitialiseFieldList.
        /// </summary>
        public IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                // The null test is what makes the build happen only once; removing it would
                // rebuild all 65 field objects on every read.
                if (_fields == null) InitialiseFieldList();
                return (_fields.AsReadOnly());
            }
        }

        #endregion Fields property

        #region Parent and Child join properties

        /// <summary>
        /// Joins in which this table is the child, meaning the joins that lead up to its parents.
        /// The == on interface types is a reference comparison, so only joins holding this exact
        /// instance match. ToList makes a snapshot, so the returned collection does not change when
        /// AddJoin is called later.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            get
            {
                // A join whose ChildTable and ParentTable are both this instance passes this
                // filter and the one in ChildJoins, so it is reported on both sides.
                return (from j in _joins where j.ChildTable == this select j).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirror of ParentJoins: it keeps the joins where this instance is the parent, again
        /// matched by reference and copied into a new list on each read.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            get
            {
                return (from j in _joins where j.ParentTable == this select j).ToList().AsReadOnly();
            }
        }

        #endregion Parent and Child join properties

        #region Initialise field list

        /// <summary>
        /// Replaces _fields with a fresh list of 65 entries. Each entry passes the column name, two
        /// identical label strings and a data type. The entries run in plain string order of the
        /// column name, which sets the order Fields returns.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
            // The audit columns datecreated, datemodified and id come first and state comes last
            // only because they sort that way around the "np_" names; they are not grouped by
            // purpose.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Core.DataDictionaryAssistantField("np_bomwia", "BOM WIP A/C", "BOM WIP A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_bomwima", "BOM WIP Move A/C", "BOM WIP Move A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_budgets", "Budgets", "Budgets", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_cca", "Creditor Control A/C", "Creditor Control A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_consa", "Cons. Suspense A/C", "Cons. Suspense A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_consol", "Consolidation A/C", "Consolidation A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_csa", "Creditors Susp. A/C", "Creditors Susp. A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_dca", "Debtors Control A/C", "Debtors Control A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_dsa", "Debtors Susp. A/C", "Debtors Susp. A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_eoy", "End Of Year", "End Of Year", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            // This is one of five Logical flags in the table, along with np_opawarn and the three
            // np_summ entries near the end.
            _fields.Add(new Core.DataDictionaryAssistantField("np_imgsumm", "Transf Image Summary", "Transf Image Summary", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Logical));
            // np_keepimg and np_keepimp are both Integer, though their labels differ only in
            // "Retain" versus "Period".
            _fields.Add(new Core.DataDictionaryAssistantField("np_keepimg", "Journal Image Retain", "Journal Image Retain", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("np_keepimp", "Journal Image Period", "Journal Image Period", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("np_lcin", "LC In A/C", "LC In A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_lcout", "LC Out A/C", "LC Out A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_lcst", "Stock LC A/C", "Stock LC A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_lcsusb", "LC Susp. BS A/C", "LC Susp. BS A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_lcsusp", "LC Susp. P+L A/C", "LC Susp. P+L A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // np_nexdoc is typed Char while np_nexjrnl on the next line is Integer, so the two
            // "next" counters do not share a data type.
            _fields.Add(new Core.DataDictionaryAssistantField("np_nexdoc", "Next Document", "Next Document", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_nexjrnl", "Next Journal", "Next Journal", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("np_opawarn", "Warn if Posting Non Current", "Warn if Posting Non Current", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("np_peid", "Period End Transaction ID", "Period End Transaction ID", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            // The 24 period date columns follow string order of their names, so np_per1 is
            // followed by np_per10 to np_per19, then np_per2, np_per20 to np_per24, and finally
            // np_per3 to np_per9. The zero-padded labels such as "Period 01" and "Period 10" still
            // sort correctly as text.
            _fields.Add(new Core.DataDictionaryAssistantField("np_per1", "Period 01", "Period 01", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per10", "Period 10", "Period 10", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per11", "Period 11", "Period 11", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per12", "Period 12", "Period 12", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per13", "Period 13", "Period 13", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per14", "Period 14", "Period 14", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per15", "Period 15", "Period 15", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per16", "Period 16", "Period 16", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per17", "Period 17", "Period 17", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per18", "Period 18", "Period 18", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per19", "Period 19", "Period 19", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            // np_per2 sits here, after np_per19 and before np_per20, because "np_per2" sorts after
            // "np_per19" and before "np_per20" as a string.
            _fields.Add(new Core.DataDictionaryAssistantField("np_per2", "Period 02", "Period 02", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per20", "Period 20", "Period 20", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per21", "Period 21", "Period 21", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per22", "Period 22", "Period 22", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per23", "Period 23", "Period 23", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per24", "Period 24", "Period 24", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per3", "Period 03", "Period 03", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per4", "Period 04", "Period 04", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per5", "Period 05", "Period 05", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per6", "Period 06", "Period 06", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per7", "Period 07", "Period 07", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per8", "Period 08", "Period 08", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("np_per9", "Period 09", "Period 09", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            // np_periods and np_perno are Integer, unlike the np_per date columns above them; they
            // only share the prefix.
            _fields.Add(new Core.DataDictionaryAssistantField("np_periods", "Periods", "Periods", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("np_perno", "Period Number", "Period Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            // The label holds a literal "&", so any output that treats the caption as markup or a
            // format string has to escape it.
            _fields.Add(new Core.DataDictionaryAssistantField("np_pla", "Profit & Loss A/C", "Profit & Loss A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_retain", "Retention Years", "Retention Years", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("np_stgdia", "Goods In A/C", "Goods In A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_stgdoa", "Goods Out A/C", "Goods Out A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_stocka", "Stock A/C", "Stock A/C", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // np_stsusb and np_stsusp differ by one letter, and only the label suffix "(B S)" or
            // "(P + L)" tells them apart; the same holds for np_lcsusb and np_lcsusp earlier.
            _fields.Add(new Core.DataDictionaryAssistantField("np_stsusb", "Stock Suspense (B S)", "Stock Suspense (B S)", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_stsusp", "Stock Suspense (P + L)", "Stock Suspense (P + L)", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_sttrin", "Transfers In", "Transfers In", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_sttrout", "Transfers Out", "Transfers Out", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("np_summcc", "Allow Summ CC", "Allow Summ CC", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("np_summjob", "Allow Summ Job", "Allow Summ Job", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Logical));
            _fields.Add(new Core.DataDictionaryAssistantField("np_summprj", "Allow Summ Project", "Allow Summ Project", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Logical));
            // np_year is Integer, while np_eoy is a Date.
            _fields.Add(new Core.DataDictionaryAssistantField("np_year", "Year", "Year", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            // state is the only Memo field in the list, and it is the last entry added.
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
        }

        #endregion Initialise field list
    }
}
