/*
 * Describes the sreasn table (captioned "Reasons for Dispute", Sales Ledger module) as an
 * IDataDictionaryTable. Code in the same assembly creates it with its parent database and attaches
 * joins through AddJoin. Its six fields are built on the first read of Fields and kept for later
 * reads.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using System.Collections.Generic;
    using System.Linq;

    public class SreasnTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// The table starts with no joins until AddJoin is called.
        /// </summary>
        internal SreasnTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Does not reject duplicates; a join added twice is listed twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }
        /// <summary>
        /// Exposes the live backing list, so joins added afterwards become visible through a
        /// collection already held.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Sales Ledger";
            }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "S";
            }
        }
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Reasons for Dispute";
            }
        }
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "sreasn";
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
        /// <summary>
        /// The first read fills _fields; every read wraps that same list in a new read-only view.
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
        /// Keeps joins whose child end is this instance by reference, copied so later AddJoin calls
        /// leave the result unchanged. A self-join on this instance appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Same filter on the parent end, also copied on each read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// The Add order sets the order Fields returns. Each entry gives the column name, two
        /// identical display strings and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
			_fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created",  FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified",  FieldDataTypes.Date));
			_fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id",  FieldDataTypes.Autoinc));
			_fields.Add(new Core.DataDictionaryAssistantField("so_code", "Reason", "Reason",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("so_desc", "Description", "Description",  FieldDataTypes.CText));
			_fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State",  FieldDataTypes.NoteBlob));
        }
    }
}
