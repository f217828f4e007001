/*
 * Describes the "dmhead" table to a data dictionary through the IDataDictionaryTable interface. It
 * supplies fixed module, caption and availability metadata, a list of columns with captions and
 * data types, and the joins that link the table to others. The owning database is passed in at
 * construction, and joins are added afterwards through AddJoin. One join list serves both the
 * parent and child views, split by which end of each join is this instance. The column list is not
 * built until Fields is first read, and is then kept for later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmheadTableModel : IDataDictionaryTable
    {
        #region Private Fields
        /// <summary>
        /// Stays null until Fields is first read. InitialiseFieldList then fills it once and it is
        /// reused from then on, so the column set is fixed for the life of the instance.
        /// </summary>
        private List<IDataDictionaryField> _fields = null;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added, whichever direction it runs; ParentJoins and ChildJoins filter
        /// it on each read. It is created at declaration so AddJoin works before anything else is
        /// touched.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion // Private Fields

        #region Constructors
        /// <summary>
        /// Internal, so only code in the same assembly can create the model; Database returns
        /// exactly the value passed here.
        /// </summary>
        internal DmheadTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        #endregion // Constructors

        #region Setup Methods
        /// <summary>
        /// Nothing checks for duplicates or whether either end of the join is this table. A join
        /// added twice appears twice, and one naming neither end shows in Joins but in neither
        /// filtered view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        #endregion // Setup Methods

        #region Abstract Class Stubs
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Hands out the live list typed as read-only, so joins added later show up through a
        /// reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Purchase Order Processing"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "D"; } }
        string IDataDictionaryTable.Caption { get { return "Model Order Header"; } }
        string IDataDictionaryTable.TableName { get { return "dmhead"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
        #endregion // Abstract Class Stubs

        #region Fields
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // Wraps the cached list so callers cannot add or remove columns; each read
                // allocates a new wrapper over the same list.
                return _fields.AsReadOnly();
            }
        }
        #endregion // Fields

        #region Relationships
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Matches by reference on this instance: a join whose child end is this table leads up
            // to a parent. The list is copied per call, so it is a snapshot that will not see
            // joins added afterwards.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // The mirror of ParentJoins: joins where this instance is the parent end lead down to
            // child tables, again as a per-call snapshot.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        #endregion // Relationships

        #region Setup
        /// <summary>
        /// Each entry gives the column name, two captions that are identical throughout, and a data
        /// type. Entries are in alphabetical order of column name, and Fields returns them in this
        /// order.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created" ,"Date created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified" ,"Date modified",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("dc_account", "Supplier" ,"Supplier",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_binrep", "Binary Image" ,"Binary Image",FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("dc_contact", "Contact" ,"Contact",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_currcy", "Currency" ,"Currency",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_cwcode", "Intended Warehouse" ,"Intended Warehouse",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_delad1", "Delivery Address 1" ,"Delivery Address 1",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_delad2", "Delivery Address 2" ,"Delivery Address 2",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_delad3", "Delivery Address 3" ,"Delivery Address 3",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_delad4", "Delivery Address 4" ,"Delivery Address 4",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_deladpc", "Delivery Post Code" ,"Delivery Post Code",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_delfax", "Delivery Fax Number" ,"Delivery Fax Number",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_delnam", "Delivery Name" ,"Delivery Name",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_deltele", "Delivery Phone No." ,"Delivery Phone No.",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_dplace", "Decimal Places" ,"Decimal Places",FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField("dc_exmult", "Multiply Indicator" ,"Multiply Indicator",FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("dc_exrate", "Exchange Rate" ,"Exchange Rate",FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField("dc_narr1", "Narrative Line 1" ,"Narrative Line 1",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_narr2", "Narrative Line 2" ,"Narrative Line 2",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_odisc", "Overall Discount" ,"Overall Discount",FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField("dc_ref", "Model Reference" ,"Model Reference",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_ref2", "Reference" ,"Reference",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("dc_reqdat", "Date Required" ,"Date Required",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("dc_totval", "Total Value" ,"Total Value",FieldDataTypes.Float));
			_fields.Add(new DataDictionaryAssistantField("dc_txtrep", "Text Image" ,"Text Image",FieldDataTypes.Memo));
			// The only column typed AutoInc.
			_fields.Add(new DataDictionaryAssistantField("id", "Id" ,"Id",FieldDataTypes.AutoInc));
			// The caption pairs with the one on sq_amtime; this column holds the amendment date.
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment" ,"Date Last Amendment",FieldDataTypes.Date));
			// The time halves of the amendment and creation stamps are String while the matching
			// dates are Date, so each stamp spans two columns of different types.
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment" ,"Time Last Amendment",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended" ,"User Last Amended",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created" ,"Date Created",FieldDataTypes.Date));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created" ,"Time Created",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created" ,"User Created",FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("sq_memo", "COMMENTS" ,"COMMENTS",FieldDataTypes.Memo));
			// Typed Blob, unlike the Memo columns above that hold text.
			_fields.Add(new DataDictionaryAssistantField("state", "State" ,"State",FieldDataTypes.Blob));
        }
        #endregion // Setup
    }
}
