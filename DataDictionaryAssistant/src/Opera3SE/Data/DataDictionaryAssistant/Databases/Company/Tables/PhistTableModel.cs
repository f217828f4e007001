/*
 * Describes one table to the data dictionary assistant through IDataDictionaryTable. The table's
 * module, caption, name and availability flags are fixed values, while its field list is built on
 * the first read of Fields. Joins are added after construction through AddJoin into one shared
 * list. ParentJoins and ChildJoins then filter that list by whether this instance is the join's
 * child or parent table.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class PhistTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the same list for the object's
        /// lifetime.
        /// </summary>
        private System.Collections.Generic.List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions; ParentJoins and ChildJoins sort them out by comparing
        /// each join's table references with this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();



        /// <summary>
        /// The database reference is stored as given, with no null check.
        /// </summary>
        internal PhistTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Joins are appended without a duplicate check, so adding the same join twice makes it
        /// appear twice in Joins and in the filtered views.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database { get => _database; }
        /// <summary>
        /// Returns the list itself rather than a copy, so joins added later through AddJoin show up
        /// in an earlier result.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get => _joins; }
        string IDataDictionaryTable.Module => "Purchase Ledger";
        string IDataDictionaryTable.ModuleShortCode => "P";
        string IDataDictionaryTable.Caption => "Creditors History";
        string IDataDictionaryTable.TableName => "phist";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;




        #region "Mandatory field list"
        /// <summary>
        /// The null check makes InitialiseFieldList run only once; AsReadOnly wraps the existing
        /// list in a new read-only view on each call without copying it.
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

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps joins whose child table is this instance, which are the joins leading up
                // to a parent; ToList takes a snapshot, so later AddJoin calls do not change a
                // returned collection.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: keeps the joins where this instance is the parent, again
                // as a snapshot.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        #endregion


        /// <summary>
        /// The order of the Add calls is the order Fields returns; for example, "id" is the third
        /// of 21 entries.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Autoincrement));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_account", "Account", "Account", FieldDataTypes.Text));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_adjamt", "Adjustment Amount", "Adjustment Amount", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_age", "Age", "Age", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_avgdays", "Average Creditors Days", "Average Creditors Days", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_cash", "Cash Amount", "Cash Amount", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_current", "Current Outstanding Amount", "Current Outstanding Amount", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_ordbal", "Order Balance", "Order Balance", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_outbal", "Outstanding Balance", "Outstanding Balance", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_pedate", "Period End Date", "Period End Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_perdays", "Days In Period", "Days In Period", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_period1", "Amount Aged Into Period 1", "Amount Aged Into Period 1", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_period2", "Amount Aged Into Period 2", "Amount Aged Into Period 2", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_period3", "Amount Aged Into Period 3", "Amount Aged Into Period 3", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_period4", "Amount Aged Into Period 4", "Amount Aged Into Period 4", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_period5", "Amount Aged Into Period 5+", "Amount Aged Into Period 5+", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_turn", "Turnover", "Turnover", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("pi_vat", "VAT Amount", "VAT Amount", FieldDataTypes.Currency));
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
        }

    }
}
