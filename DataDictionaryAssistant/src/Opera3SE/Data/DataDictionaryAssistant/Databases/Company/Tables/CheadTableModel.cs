/*
 * Describes the Bill of Materials works order table "chead" for the data dictionary. The table's
 * module, caption, name and availability flags are fixed. Field descriptions are built on the
 * first read of Fields and then reused. Joins are supplied from outside through AddJoin, and
 * ParentJoins and ChildJoins filter that same list by comparing each join's table references with
 * this instance.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Every member except Fields is an explicit interface implementation, so it can be read only
    /// through an IDataDictionaryTable reference; Fields is public and can also be read through the
    /// class itself.
    /// </summary>
    public class CheadTableModel : IDataDictionaryTable
	{
		/// <summary>
		/// Stays null until Fields is first read, which is what tells the getter to build the list.
		/// </summary>
		private List<IDataDictionaryField> _fields;

		/// <summary>
		/// Set once by the constructor; the null initialiser is always overwritten there.
		/// </summary>
		private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds every join registered for this table, whichever side of the join it is on. It
        /// starts empty, so Joins, ParentJoins and ChildJoins return empty collections rather than
        /// null before any join is added.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

		/// <summary>
		/// Internal, so instances come from code in this assembly, which passes the owning
		/// database; the argument is stored without a null check.
		/// </summary>
		internal CheadTableModel(IDataDictionaryDatabase parentDatabase)
		{
			_database = parentDatabase;
		}

        /// <summary>
        /// Appends without checking for duplicates, so a join added twice appears twice in Joins
        /// and in whichever of ParentJoins or ChildJoins matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

		IDataDictionaryDatabase IDataDictionaryTable.Database
		{
			get { return _database; }
		}

        /// <summary>
        /// Returns the list itself rather than a copy, so joins added later through AddJoin also
        /// show up in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
			get { return _joins; }
		}

		string IDataDictionaryTable.Module
		{
			get { return "Bill of Materials"; }
		}

		/// <summary>
		/// Single-letter code paired with the module name above.
		/// </summary>
		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "B"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Work Orders"; }
		}

		/// <summary>
		/// The table name that the column names built in InitialiseFieldList belong to.
		/// </summary>
		string IDataDictionaryTable.TableName
		{
			get { return "chead"; }
		}

		/// <summary>
		/// Both availability flags are constant true, so this table is offered to XRL and to
		/// Reporting Services alike.
		/// </summary>
		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}

		/// <summary>
		/// The first read builds the list; later reads reuse it. Each read wraps the same list in a
		/// new read-only view, so callers cannot add or remove fields through it.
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
        /// Joins in which this table is the child, that is, links up to a parent table. Because the
        /// types are interfaces, == compares references. ToList takes a snapshot, so joins added
        /// afterwards are not in a collection already returned. A self-join whose parent and child
        /// are both this instance appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// The mirror of ParentJoins. A join whose ParentTable is this instance and whose
        /// ChildTable is another table appears here but not in ParentJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
		
		/// <summary>
		/// Assigns a new list on each call rather than appending to an existing one. The first
		/// constructor argument is the column name, followed by two labels, which are identical for
		/// every column here, and the data type. Columns are added in alphabetical order of column
		/// name.
		/// </summary>
		private void InitialiseFieldList()
		{
			_fields = new List<IDataDictionaryField>();
			_fields.Add(new DataDictionaryAssistantField("cx_alloqty", "Quantity Allocated", "Quantity Allocated", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_assembl", "Assembly Reference", "Assembly Reference", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_cancel", "Cancelled Works Order", "Cancelled Works Order", FieldDataTypes.BOOLEAN));
			_fields.Add(new DataDictionaryAssistantField("cx_cmpdate", "Works Order Completion Date", "Works Order Completion Date", FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("cx_cusad1", "Customer Address 1", "Customer Address 1", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_cusad2", "Customer Address 2", "Customer Address 2", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_cusad3", "Customer Address 3", "Customer Address 3", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_cusad4", "Customer Address 4", "Customer Address 4", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_cusadpc", "Customer Post Code", "Customer Post Code", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_cusfax", "Customer Fax Number", "Customer Fax Number", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_cusnam", "Customer Name", "Customer Name", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_custele", "Customer Phone No.", "Customer Phone No.", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_cwcode", "Intended Warehouse", "Intended Warehouse", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_desc", "Description", "Description", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_discqty", "Quantity Discarded", "Quantity Discarded", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_duedate", "Date Due", "Date Due", FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("cx_extend", "Extended Description", "Extended Description", FieldDataTypes.MEMO));
			_fields.Add(new DataDictionaryAssistantField("cx_jccode", "Cost Code", "Cost Code", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_jcstdoc", "Job", "Job", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_jline", "Job Line", "Job Line", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_jphase", "Phase", "Phase", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_kitting", "Kitting Flag", "Kitting Flag", FieldDataTypes.BOOLEAN));
			_fields.Add(new DataDictionaryAssistantField("cx_labcost", "Labour Cost", "Labour Cost", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_labval", "Labour Value", "Labour Value", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_madeqty", "Quantity Made", "Quantity Made", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_matcost", "Material Cost", "Material Cost", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_matval", "Material Value", "Material Value", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_narr1", "Narrative Line 1", "Narrative Line 1", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_narr2", "Narrative Line 2", "Narrative Line 2", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_orddate", "Date Ordered", "Date Ordered", FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("cx_ordqty", "Quantity Ordered", "Quantity Ordered", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_price", "Cost Price", "Cost Price", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_qcwcode", "Quarantine Warehouse", "Quarantine Warehouse", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_ref", "Works Order Reference", "Works Order Reference", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_ref2", "Reference", "Reference", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_revis", "Works Order Revision", "Works Order Revision", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_saleacc", "Sales Account", "Sales Account", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_sodoc", "Sales Order Document Number", "Sales Order Document Number", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_soref", "Sales Order Reference", "Sales Order Reference", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("cx_totval", "Total Value", "Total Value", FieldDataTypes.DECIMAL));
			_fields.Add(new DataDictionaryAssistantField("cx_wipqty", "Quantity WIP", "Quantity WIP", FieldDataTypes.DECIMAL));
			// The status column is built by a helper because, unlike the other columns, it carries
			// a shortlist of allowed codes.
			_fields.Add(Field_cx_wostat());
			// datecreated and datemodified are separate columns from sq_crdate and sq_amdate
			// below, even though their labels are close, so each pair is kept as distinct entries.
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.BINARY));
			_fields.Add(new DataDictionaryAssistantField("sq_amdate", "Date Last Amendment", "Date Last Amendment", FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("sq_amtime", "Time Last Amendment", "Time Last Amendment", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("sq_amuser", "User Last Amended", "User Last Amended", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("sq_crdate", "Date Created", "Date Created", FieldDataTypes.DATE));
			_fields.Add(new DataDictionaryAssistantField("sq_crtime", "Time Created", "Time Created", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("sq_cruser", "User Created", "User Created", FieldDataTypes.STRING));
			_fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.MEMO));
			// state is typed TIMESTAMP, unlike the DATE columns, and id is typed BINARY, so
			// neither should be treated as an ordinary date or text value.
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.TIMESTAMP));
			
		}
		/// <summary>
		/// Creates the cx_wostat string field and attaches five shortlist entries, including one
		/// for an empty code. Each entry maps a stored code to a name and two labels; for example,
		/// a stored "C" corresponds to the name Completed and the label Completed.
		/// </summary>
		private DataDictionaryAssistantField Field_cx_wostat()
		{
			DataDictionaryAssistantField field = new DataDictionaryAssistantField("cx_wostat", "Status", "Status", FieldDataTypes.STRING);
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotSet", "Not Set", "Not Set"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Allocated", "Allocated", "Allocated"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "Completed", "Completed", "Completed"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "Ordered", "Ordered", "Ordered"));
			field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "WIP", "WIP", "WIP"));
			return field;
		}

	}
}
