/*
 * Describes the nominal ledger "ntype" table to data dictionary consumers through
 * IDataDictionaryTable, with fixed strings for its module, short code, caption and table name. The
 * parent database is passed in at construction, and joins are pushed in afterwards through
 * AddJoin, so the join views show whatever has been added by the time they are read. Columns are
 * created only when Fields is first read: InitialiseFieldList builds them, and hands the two
 * columns that carry shortlists of permitted codes to their own helper methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NtypeTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; after that it holds the single column list that
        /// every later read wraps.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added for this table, whether this table is on the parent or the child
        /// side; ParentJoins and ChildJoins filter it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal NtypeTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without a duplicate check, so adding the same join twice makes it appear twice
        /// in each join view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check means the columns are built once; later reads reuse the same
                // field objects rather than creating new ones.
                if (_fields == null)
                    InitialiseFieldList();
                // AsReadOnly wraps the stored list, so callers can read the columns but cannot add
                // or remove them through this property.
                return _fields.AsReadOnly();
            }
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins in which this instance is the child, compared by reference, and
                // copies them into a new list on each read, so later AddJoin calls do not change a
                // list already returned.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins: keeps the joins whose parent side is this instance.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Nominal Ledger";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "N";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Types";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "ntype";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name; each plain column takes its
            // name, two descriptive texts and a data type.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_bal", "Balance", "Balance", FieldDataTypes.Decimal));
            _fields.Add(Field_nt_cat());
            _fields.Add(Field_nt_class());
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_desc", "Type Description", "Type Description", FieldDataTypes.CharString));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nt_type", "Type", "Type", FieldDataTypes.CharString));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Bit));
        }

        private Databases.Core.DataDictionaryAssistantField Field_nt_cat()
        {
            Databases.Core.DataDictionaryAssistantField field = new Databases.Core.DataDictionaryAssistantField("nt_cat", "Category", "Category", FieldDataTypes.CharString);

            // Each shortlist value pairs a stored code with three descriptive texts; codes belong
            // to their own column, so "C" means Credit here but CapAndRes in the class column.
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("C", "Credit", "Credit", "Credit"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("D", "Debit", "Debit", "Debit"));

            return field;
        }

        private Databases.Core.DataDictionaryAssistantField Field_nt_class()
        {
            Databases.Core.DataDictionaryAssistantField field = new Databases.Core.DataDictionaryAssistantField("nt_class", "Class", "Class", FieldDataTypes.CharString);

            // There are six one-letter codes; only "F" has texts that differ, giving FixedAsset
            // and then Fixed Asset.
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("A", "Asset", "Asset", "Asset"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("C", "CapAndRes", "CapAndRes", "CapAndRes"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("E", "Expense", "Expense", "Expense"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("F", "FixedAsset", "Fixed Asset", "Fixed Asset"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("I", "Income", "Income", "Income"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("L", "Liability", "Liability", "Liability"));

            return field;
        }
    }
}
