/*
 * Describes the "cbatse" stock table to the data dictionary. The metadata is fixed, and the field
 * list is built the first time Fields is read. Joins are added through AddJoin by code in this
 * assembly. Each read splits them into joins where this table is the child and joins where it is
 * the parent, matched by reference.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class CbatseTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; after that the same list is reused on every call.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty, so a table with no joins added reports empty Joins, ParentJoins and
        /// ChildJoins rather than null.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal CbatseTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds without any duplicate check, so a join added twice appears twice in every join
        /// view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns the backing list itself, so joins added later also show up through a collection
        /// obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Stock Control"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "C"; } }
        string IDataDictionaryTable.Caption { get { return "Stock Batched/Serial"; } }
        string IDataDictionaryTable.TableName { get { return "cbatse"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // Each call wraps the one shared list in a fresh read-only view; the field objects
                // are not copied.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Builds a new snapshot list on each call. A join whose ParentTable and ChildTable are
            // both this instance appears in ParentJoins and ChildJoins alike.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Columns are added in alphabetical order of column name, which is the order Fields
            // returns them in.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("ca_cnref", "Stock Reference", "Stock Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ca_cubref", "Batch Number", "Batch Number", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ca_cusref", "Serial Number", "Serial Number", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ca_cwref", "Warehouse Ref.", "Warehouse Ref.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ca_loc", "Location Bin No.", "Location Bin No.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("ca_relsed", "Released To Stock", "Released To Stock", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("ca_slotno", "Supplier's Lot No.", "Supplier's Lot No.", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("ca_suppsn", "Supplier's Serial No", "Supplier's Serial No", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateAndTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateAndTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.DotNetGuid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.DotNetDataRowState));
        }
    }
}
