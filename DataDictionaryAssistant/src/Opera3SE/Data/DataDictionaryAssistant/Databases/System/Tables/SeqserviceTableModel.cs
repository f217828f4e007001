/*
 * Describes the company services table for the data dictionary in the same shape as the report
 * printer table model: constant module, caption and name getters, and a column list built on the
 * first Fields read and reused afterwards. Joins arrive through the internal AddJoin. ParentJoins
 * and ChildJoins filter that single join list by whether this instance is the child or the parent
 * of each join.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class SeqserviceTableModel : IDataDictionaryTable
    {
        #region [ Fields ]

        private List<IDataDictionaryField> _fields = null;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// One list holds every join touching this table, and the parent and child views are
        /// filtered from it on each read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region [ Ctor ]

        internal SeqserviceTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        #endregion

        #region [ IDataDictionaryTable Interface ]

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // The list itself is returned, so later AddJoin calls are visible through it.
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            get { return @"System"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return @"Y"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return @"Company Services"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return @"seqservice"; }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        #endregion

        #region [ IDataDictionaryTable Accessors ]

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the columns, and later reads reuse them behind a fresh
                // read-only wrapper.
                if (this._fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Recomputed on every read and copied with ToList, so the result is a snapshot of the
            // joins where this table is the child at that moment.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion

        #region [ Field Initialisation ]

        private void InitialiseFieldList()
        {
            // Nine columns are added in alphabetical order of column name, which is the order
            // Fields exposes. The id column here has the caption Id rather than the Unique ID used
            // by the report printer table.
            _fields = new List<IDataDictionaryField>();
            this._fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.BinaryData));
            this._fields.Add(new DataDictionaryAssistantField(@"sv_company", @"Company Id", @"Company Id", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"sv_mand", @"Mandatory Service", @"Mandatory Service", FieldDataTypes.Logical));
            this._fields.Add(new DataDictionaryAssistantField(@"sv_service", @"Service Code", @"Service Code", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"sv_system", @"SystemID", @"SystemID", FieldDataTypes.Character));
            this._fields.Add(new DataDictionaryAssistantField(@"sv_usesvc", @"Use Service?", @"Use Service?", FieldDataTypes.Logical));
        }
        #endregion
    }
}
