/*
 * Describes the nominal ledger "nvat" table, captioned Nominal VAT Transfer, to data dictionary
 * consumers through IDataDictionaryTable. Module, short code, caption and table name are constant
 * strings, and both availability flags return true. The owning database is given at construction,
 * and joins arrive later through AddJoin, so the join views depend on what has been added before
 * they are read. The column list is built lazily on the first read of Fields, with the type and
 * VAT type columns built by helpers that attach their shortlists of allowed codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NvatTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields, then the one shared column list behind every
        /// read-only view.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Collects joins where this table is either parent or child; the directional views below
        /// are filtered from it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal NvatTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check is made, so the same join added twice shows up twice in every join
        /// view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Builds the columns only on first access; later reads return wrappers over the
                // same list and field objects.
                if (_fields == null)
                    InitialiseFieldList();
                // The read-only wrapper stops callers adding or removing columns through this
                // property.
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
                // Filters by reference equality with this instance on the child side, and copies
                // the result into a new list each time, so a returned list does not change when
                // more joins are added.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The reverse of ParentJoins: joins that name this instance as their parent table.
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
                return "Nominal VAT Transfer";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "nvat";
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
            // Columns go in alphabetical order of column name; plain ones take a column name, two
            // descriptive texts and a data type, and the two shortlist columns come from the
            // helper methods at their alphabetical positions.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_acnt", "Account", "Account", FieldDataTypes.CharString));
            // This column uses the Logical data type, while the state column further down uses
            // Bit.
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_advance", "Advanced", "Advanced", FieldDataTypes.Logical));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.CharString));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_comment", "Comment", "Comment", FieldDataTypes.CharString));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_date", "Posting Date", "Posting Date", FieldDataTypes.Date));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_ref", "Reference", "Reference", FieldDataTypes.CharString));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_taxdate", "Tax Point Date", "Tax Point Date", FieldDataTypes.Date));
            _fields.Add(Field_nv_type());
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_value", "Goods Value", "Goods Value", FieldDataTypes.Decimal));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_vatcode", "VAT Code", "VAT Code", FieldDataTypes.CharString));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_vatctry", "VAT Country", "VAT Country", FieldDataTypes.CharString));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_vatrate", "VAT Rate", "VAT Rate", FieldDataTypes.Decimal));
            _fields.Add(Field_nv_vattype());
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("nv_vatval", "VAT Value", "VAT Value", FieldDataTypes.Decimal));
            _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Bit));
        }

        private Databases.Core.DataDictionaryAssistantField Field_nv_type()
        {
            Databases.Core.DataDictionaryAssistantField field = new Databases.Core.DataDictionaryAssistantField("nv_type", "Type", "Type", FieldDataTypes.CharString);

            // Stored code "C" shows as Credit and "I" as Invoice; each shortlist value carries the
            // code and then three descriptive texts.
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("C", "Credit", "Credit", "Credit"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));

            return field;
        }

        private Databases.Core.DataDictionaryAssistantField Field_nv_vattype()
        {
            Databases.Core.DataDictionaryAssistantField field = new Databases.Core.DataDictionaryAssistantField("nv_vattype", "VAT Type", "VAT Type", FieldDataTypes.CharString);

            // Three one-letter codes, S for Sales, P for Purchase and N for Nominal; these codes
            // apply to this column alone, independent of the codes in the type column.
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("S", "Sales", "Sales", "Sales"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("P", "Purchase", "Purchase", "Purchase"));
            field.AddShortlistValue(new Databases.Core.DataDictionaryAssistentFieldShortlistValue("N", "Nominal", "Nominal", "Nominal"));

            return field;
        }
    }
}
