/*
 * Describes the Purchase Ledger history options table hpparm to the data dictionary, mirroring
 * hparm apart from its names and one missing column. Table name, module, caption and availability
 * flags are constants. Fields are built lazily on first read. Joins are appended through AddJoin
 * and then filtered by which end of each join refers to this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HpparmTableModel : IDataDictionaryTable
    { 
        /// <summary>
        /// Only same-assembly code can construct this; the database passed in is stored as is and
        /// handed back by Database.
        /// </summary>
        internal HpparmTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Joins are kept in arrival order, and repeats are not filtered out.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

        /// <summary>
        /// Null means the field list has not been built yet.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Hands out the whole join list, covering joins where this table is parent, child or
        /// neither.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Purchase Ledger"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "P"; } }
        string IDataDictionaryTable.Caption { get { return "History Options"; } }
        string IDataDictionaryTable.TableName { get { return "hpparm"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        /// <summary>
        /// This table is marked unavailable in both XRL and Reporting Services.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }
        /// <summary>
        /// The first read triggers InitialiseFieldList; every read after that wraps the same
        /// 16-entry list, so callers cannot add or remove fields through it.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
        /// <summary>
        /// Builds a new filtered list on each call, keeping joins whose child end is this object by
        /// reference.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        /// <summary>
        /// Keeps joins whose parent end is this object; a self-join lands in both this list and
        /// ParentJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }
        /// <summary>
        /// Runs once per instance, because Fields only calls it while _fields is null.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            // The hp_ analysis columns come in sequence and title pairs for slots 1 to 6, in
            // alphabetical order like the rest of the list.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an1seq", "Analysis 1 Sequence", "Analysis 1 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an1titl", "Analysis 1 Title", "Analysis 1 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an2seq", "Analysis 2 Sequence", "Analysis 2 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an2titl", "Analysis 2 Title", "Analysis 2 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an3seq", "Analysis 3 Sequence", "Analysis 3 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an3titl", "Analysis 3 Title", "Analysis 3 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an4seq", "Analysis 4 Sequence", "Analysis 4 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an4titl", "Analysis 4 Title", "Analysis 4 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an5seq", "Analysis 5 Sequence", "Analysis 5 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an5titl", "Analysis 5 Title", "Analysis 5 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an6seq", "Analysis 6 Sequence", "Analysis 6 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hp_an6titl", "Analysis 6 Title", "Analysis 6 Title", FieldDataTypes.String));
            // Unlike hparm, no periods-to-retain column sits before id, so this list ends two
            // entries after the last title field.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordState));
        }
    }
}
