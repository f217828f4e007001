/*
 * Describes one company database table to the data dictionary. It holds fixed metadata (module,
 * caption, table name and the reporting flags), a list of field definitions built on first use,
 * and the joins that link it to other tables. The owning database is given at construction and
 * joins are added later through AddJoin. The parent and child join views are filtered from that
 * one join list each time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{

	/// <summary>
	/// An implementation of  <see cref="IDataDictionaryTable"/> that models the shist database table.
	/// </summary>
	public class ShistTableModel : IDataDictionaryTable
	{

		/// <summary>
		/// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
		/// reads reuse the same list.
		/// </summary>
		private List<IDataDictionaryField> _fields;

		public IReadOnlyCollection<IDataDictionaryField> Fields
		{
            get
            {
	            // Lazy build: the first read creates all 21 field definitions, so a model whose
	            // fields are never asked for never allocates them.
	            if(_fields == null) InitialiseFieldList();
	            // Each read wraps the same list in a new read-only view, so callers cannot add or
	            // remove fields through it.
	            return _fields.AsReadOnly();
			}
		}

		/// <summary>
		/// Set only by the constructor to the database that owns this table, and returned through
		/// the explicit Database property.
		/// </summary>
		readonly IDataDictionaryDatabase _database = null;

		internal ShistTableModel(IDataDictionaryDatabase parentDatabase)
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
		#region Joins

		/// <summary>
		/// Holds every join added through AddJoin, whether this table is the join's parent side or
		/// its child side.
		/// </summary>
		readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();     
		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
		{
            get
            {
                // Returns the list itself rather than a copy, so joins added later also show up in
                // a collection a caller already holds.
                return _joins;
            }
		}

        /// <summary>
        /// Appends with no check for duplicates or for whether this table takes part, so adding the
        /// same join twice lists it twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion

		string IDataDictionaryTable.Module
		{
			get { return "Sales Ledger"; }
		}

		string IDataDictionaryTable.ModuleShortCode
		{
			get { return "S"; }
		}

		string IDataDictionaryTable.Caption
		{
			get { return "Debtors History"; }
		}

		string IDataDictionaryTable.TableName
		{
			get { return "shist"; }
		}

		bool IDataDictionaryTable.IsAvailableInReportingServices
		{
			get { return true; }
		}

		bool IDataDictionaryTable.IsAvailableInXRL
		{
			get { return true; }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
		{
			// Keeps the joins whose child side is this very instance, compared by reference; a new
			// list is built on each read, so it holds the joins added up to the moment of the
			// call.
			get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
		}

		IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
		{
			// Mirror of ParentJoins: keeps the joins whose parent side is this instance. A join
			// that names this table on neither side stays in Joins but appears in neither view.
			get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
		}

        /// <summary>
        /// The order of the adds is the order callers see in Fields; each entry gives the column
        /// name, two labels and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
			_fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoSequence));
            _fields.Add(new DataDictionaryAssistantField("si_account", "Account", "Account", FieldDataTypes.Char));
            _fields.Add(new DataDictionaryAssistantField("si_adjamt", "Adjustment Amount", "Adjustment Amount", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_age", "Age", "Age", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_avgdays", "Average Debtors Days", "Average Debtors Days", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_cash", "Cash Amount", "Cash Amount", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_current", "Current Outstanding Amount", "Current Outstanding Amount", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_ordbal", "Order Balance", "Order Balance", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_outbal", "Outstanding Balance", "Outstanding Balance", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_pedate", "Period End Date", "Period End Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("si_perdays", "Days In Period", "Days In Period", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_period1", "Amount Aged Into Period 1", "Amount Aged Into Period 1", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_period2", "Amount Aged Into Period 2", "Amount Aged Into Period 2", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_period3", "Amount Aged Into Period 3", "Amount Aged Into Period 3", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_period4", "Amount Aged Into Period 4", "Amount Aged Into Period 4", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_period5", "Amount Aged Into Period 5+", "Amount Aged Into Period 5+", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_turn", "Turnover", "Turnover", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("si_vat", "VAT Amount", "VAT Amount", FieldDataTypes.Decimal));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.State));
        }
    }
}
