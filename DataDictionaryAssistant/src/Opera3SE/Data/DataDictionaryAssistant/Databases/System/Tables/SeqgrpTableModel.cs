/*
 * Describes the "seqgrp" table of the System database for the data dictionary: a fixed name,
 * caption and module, a field list built lazily on first read, and a join list that is filled
 * through AddJoin. The owning database is passed in at construction and returned unchanged through
 * Database. Each read of ParentJoins or ChildJoins filters the current join list afresh by
 * comparing each join's ends with this instance. Both availability flags are constant false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public class SeqgrpTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it once.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Shared by Joins, ParentJoins and ChildJoins; a join is stored here whether this table is
        /// its parent end or its child end.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly creates the model; the database reference is
        /// stored as given, with no null check.
        /// </summary>
        internal SeqgrpTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Appends without a duplicate check, so adding the same join twice makes it appear twice
        /// in every join view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        /// <summary>
        /// Explicit interface members like this one are reachable only through an
        /// IDataDictionaryTable reference, unlike the public Fields.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }
        /// <summary>
        /// Returns the list itself, so joins added later through AddJoin also show up through a
        /// reference obtained earlier.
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
        /// <summary>
        /// Single-letter code paired with the Module value "System".
        /// </summary>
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
                return "Notification Group";
            }
        }
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "seqgrp";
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
        /// The list is built on first read; later reads wrap that same list in a new read-only
        /// view, so callers can't add or remove fields through it.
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
        /// Keeps joins whose child end is this table, i.e. those leading to a parent, as a new list
        /// on every read. Example: with join A (child = this) and join B (parent = this),
        /// ParentJoins yields A and ChildJoins yields B; a join with this table at both ends would
        /// appear in both.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Mirror of ParentJoins: keeps joins whose parent end is this table.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Replaces any existing list; entries go in alphabetical order of their first argument,
        /// and Fields exposes them in that order. In every entry the second and third strings are
        /// identical.
        /// </summary>
        private void InitialiseFieldList()
        {
            this._fields = new List<IDataDictionaryField>();

            this._fields.Add(new Core.DataDictionaryAssistantField("access", "ACCESS", "ACCESS", FieldDataTypes.Memo));
            this._fields.Add(new Core.DataDictionaryAssistantField("cos", "COS", "COS", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("count1", "COUNT1", "COUNT1", FieldDataTypes.Double));
            this._fields.Add(new Core.DataDictionaryAssistantField("count2", "COUNT2", "COUNT2", FieldDataTypes.Double));
            this._fields.Add(new Core.DataDictionaryAssistantField("cruise", "CRUISE", "CRUISE", FieldDataTypes.Logical));
            this._fields.Add(new Core.DataDictionaryAssistantField("cruisepdm", "PDM While Posting Continuously", "PDM While Posting Continuously", FieldDataTypes.Logical));
            this._fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new Core.DataDictionaryAssistantField("gp_grpdesc", "Group Name", "Group Name", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("gp_grpid", "Group Code", "Group Code", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("gp_sysid", "Group System", "Group System", FieldDataTypes.Character));
            this._fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            this._fields.Add(new Core.DataDictionaryAssistantField("manager", "MANAGER", "MANAGER", FieldDataTypes.Logical));
            this._fields.Add(new Core.DataDictionaryAssistantField("pdmuser", "PDM Access Rights", "PDM Access Rights", FieldDataTypes.Logical));
            this._fields.Add(new Core.DataDictionaryAssistantField("privacc", "PRICAVV", "PRICAVV", FieldDataTypes.Logical));
            this._fields.Add(new Core.DataDictionaryAssistantField("spmaccess", "SPM Access Rights", "SPM Access Rights", FieldDataTypes.Double));
            this._fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }
    }
}
