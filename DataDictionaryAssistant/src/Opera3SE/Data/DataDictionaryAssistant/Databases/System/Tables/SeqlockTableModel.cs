/*
 * Describes the "seqlock" table of the System database, captioned "User locks", in the same shape
 * as the other System table model: a fixed name and module, a field list built lazily on first
 * read, and a join list filled through AddJoin. Join views are recomputed on each read from that
 * list by comparing each join's ends with this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class SeqlockTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it once.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins where this table is either end; ParentJoins and ChildJoins split it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal constructor; the parent database is kept as given, with no null check.
        /// </summary>
        internal SeqlockTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// No duplicate check, so a join added twice is listed twice.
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
        /// Hands out the live list, so later AddJoin calls are visible through it.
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
                return "System";
            }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "Y";
            }
        }
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "User locks";
            }
        }
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "seqlock";
            }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return false;
            }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Builds the field list on first read, then returns a fresh read-only wrapper over the
        /// same list each time.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (this._fields == null)
                    this.InitialiseFieldList();

                return this._fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Joins whose child end is this table, copied into a new list per read; a join with this
        /// table at both ends also appears in ChildJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Joins whose parent end is this table, copied the same way.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Adds entries in alphabetical order of their first argument; Fields returns them in that
        /// order.
        /// </summary>
        private void InitialiseFieldList()
        {
            this._fields = new List<IDataDictionaryField>();

            this._fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            this._fields.Add(new Core.DataDictionaryAssistantField("lk_co", "Lock Company", "Lock Company", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("lk_code", "Lock Code", "Lock Code", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("lk_crash", "System Crash User Id", "System Crash User Id", FieldDataTypes.Logical));
            this._fields.Add(new Core.DataDictionaryAssistantField("lk_process", "Lock Process", "Lock Process", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("lk_sessionid", "LK_SESSIONID", "LK_SESSIONID", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("lk_tidy", "System Tidy Ref", "System Tidy Ref", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("lk_userid", "User Id", "User Id", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
    }
}
