/*
 * Describes the "ccarr" carriers table of the Stock Control module (short code "C"), marked as
 * unavailable in XRL and Reporting Services. Field metadata is created the first time Fields is
 * read and kept after that. Joins come in through AddJoin. Each read filters them into parent and
 * child views by comparing references against this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class CcarrTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once by the constructor and returned unchanged by the interface Database property.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal CcarrTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Internal, so only code in this assembly can link tables; each call appends, keeping
        /// insertion order.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Unlike ParentJoins and ChildJoins, this returns every added join, including any whose
        /// parent and child are both other tables.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Stock Control"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "C"; } }
        string IDataDictionaryTable.Caption { get { return "Carriers"; } }
        string IDataDictionaryTable.TableName { get { return "ccarr"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the first read builds the list; later reads find it non-null and return the
                // same fields.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Compares references, so a join that points at a different CcarrTableModel instance
            // is not matched, even though that instance has the same table name.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Applies the same filter as ParentJoins to the other end of the join. Given one join
            // with this as ParentTable and another with this as ChildTable, each view holds
            // exactly one entry.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Each entry gives the column name, the same caption text twice, then its data type.
            // Here sq_memo is the only Memo column and id is typed as a Guid.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("cc_addr1", "Address Line 1", "Address Line 1", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_addr2", "Address Line 2", "Address Line 2", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_addr3", "Address Line 3", "Address Line 3", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_addr4", "Address Line 4", "Address Line 4", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_contact", "Contact", "Contact", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_faxno", "Fax No.", "Fax No.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_name", "Carrier Name", "Carrier Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_pstcode", "Post Code", "Post Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_ref", "Carrier Reference", "Carrier Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cc_teleno", "Telephone No.", "Telephone No.", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateAndTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateAndTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.DotNetGuid));
            _fields.Add(new DataDictionaryAssistantField("sq_memo", "Comments", "Comments", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.DotNetDataRowState));
        }
    }
}
