/*
 * Describes the "drline" table, captioned Requisition Lines, for the data dictionary: its owning
 * database, fixed metadata, the fields it exposes and the joins that link it to other tables. The
 * parent database is fixed at construction, joins are added afterwards through AddJoin, and the
 * field list is built only on the first read of Fields. Every join is kept in one list, and
 * ParentJoins and ChildJoins each pick out one side of it by comparing which end of the join
 * refers to this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Apart from Fields, the interface members are implemented explicitly, so they can only be
    /// reached through an IDataDictionaryTable reference.
    /// </summary>
    public class DrlineTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and it is
        /// reused from then on.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins where this table is the parent, the child, or both, in the order AddJoin
        /// received them.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region Initialisation

        /// <summary>
        /// Internal, so only code in this assembly can create the model; the database passed here
        /// is what the Database property returns.
        /// </summary>
        internal DrlineTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No check for duplicates or null is made, so a join added twice is reported twice by
        /// Joins, ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable 

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so joins added later through AddJoin also
        /// appear through a reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        #region Metadata

        string IDataDictionaryTable.Module
        {
            get { return "Purchase Order Processing"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "D"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Requisition Lines"; }
        }


        /// <summary>
        /// The lowercase physical name, unlike Caption, which is the display name.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get  { return "drline"; }
        }

        #region Feature Availability

        /// <summary>
        /// Both flags are constant false, so the table is reported as not offered in XRL or in
        /// Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        #endregion
        #endregion

        #region Fields

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Triggers the one-time build on first access; later reads skip it because _fields
                // is no longer null.
                if (_fields == null) InitialiseFieldList();

                // Each call wraps the same underlying list in a new read-only view, so callers
                // cannot add or remove fields through it.
                return _fields.AsReadOnly();
            }
        }

        #endregion

        #region Joins

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps the joins whose child end is this instance, using reference comparison, and
            // copies them into a new list, so later AddJoin calls do not change the result. A join
            // whose parent and child are both this table appears here and in ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // The mirror of ParentJoins: keeps the joins whose parent end is this instance, copied
            // at the moment of the call.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion
        #endregion

        private void InitialiseFieldList()
        {
            // The order of the Add calls below is the order in which Fields lists the columns,
            // which runs alphabetically by column name.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes._Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes._Date));
            _fields.Add(new DataDictionaryAssistantField("dl_account", "Supplier", "Supplier", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_cnref", "Stock Reference", "Stock Reference", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_desc", "Description", "Description", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_dhref", "Document Reference", "Document Reference", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_discp", "Discount %", "Discount %", FieldDataTypes._Numeric));
            _fields.Add(new DataDictionaryAssistantField("dl_discv", "Discounted Value", "Discounted Value", FieldDataTypes._Numeric));
            _fields.Add(new DataDictionaryAssistantField("dl_extend", "Extended Description", "Extended Description", FieldDataTypes._Memo));
            _fields.Add(new DataDictionaryAssistantField("dl_jccode", "Cost Code", "Cost Code", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_jcstdoc", "Job", "Job", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_jline", "Job Line", "Job Line", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_jphase", "Phase", "Phase", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_lineno", "Line Number", "Line Number", FieldDataTypes._Numeric));
            _fields.Add(new DataDictionaryAssistantField("dl_minqty", "Minimum Required", "Minimum Required", FieldDataTypes._Numeric));
            // Built by a helper rather than inline because this column also carries a shortlist of
            // coded values.
            _fields.Add(Field_dl_onorder());
            _fields.Add(new DataDictionaryAssistantField("dl_price", "Price", "Price", FieldDataTypes._Numeric));
            _fields.Add(new DataDictionaryAssistantField("dl_quodate", "Date Quote Obtained", "Date Quote Obtained", FieldDataTypes._Date));
            _fields.Add(new DataDictionaryAssistantField("dl_quoted", "Quote Obtained", "Quote Obtained", FieldDataTypes._Boolean));
            _fields.Add(new DataDictionaryAssistantField("dl_reqdate", "Date Required", "Date Required", FieldDataTypes._Date));
            _fields.Add(new DataDictionaryAssistantField("dl_reqqty", "Quantity Required", "Quantity Required", FieldDataTypes._Numeric));
            _fields.Add(new DataDictionaryAssistantField("dl_reqqua", "Quality Required", "Quality Required", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_supname", "Supplier Name", "Supplier Name", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_suppcde", "Supply Code", "Supply Code", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_supref", "Supplier's Stock Ref", "Supplier's Stock Ref", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("dl_value", "Value", "Value", FieldDataTypes._Numeric));
            // The only column typed as an identity.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes._Identity));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes._Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes._Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes._Text));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes._Memo));
            // The only column typed as binary; the list ends here with 35 entries.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes._Binary));

        }

        /// <summary>
        /// Creates the dl_onorder numeric field and attaches four shortlist entries, coded "1" to
        /// "4", in ascending order of code.
        /// </summary>
        private DataDictionaryAssistantField Field_dl_onorder()
        {
            var retVal = new DataDictionaryAssistantField("dl_onorder", "On Order", "On Order", FieldDataTypes._Numeric);
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Progress", "Progress", "Progress"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Ordered", "Ordered", "Ordered"));
            // The second argument drops the slash and spaces ("PProgressed"), while the third and
            // fourth keep the display form "P/Progressed".
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "PProgressed", "P/Progressed", "P/Progressed"));
            retVal.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "PurchaseOrdered", "Purchase Ordered", "Purchase Ordered"));

            return retVal;
        }
    }
}
