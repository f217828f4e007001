/*
 * Describes the nrpkey table to the data dictionary. It combines constant traits, a seven-entry
 * column list created lazily, and a join list filled from outside. The parent database is fixed at
 * construction. AddJoin appends to the one list that Joins, ParentJoins and ChildJoins all read
 * from. The last two split that list by whether this instance is the child or the parent side of
 * each join.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NrpkeyTableModel : IDataDictionaryTable
    {
        List<IDataDictionaryField> _fields;


        /// <summary>
        /// Set only by the constructor and returned unchanged by Database; a null argument is
        /// stored as is.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        internal NrpkeyTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Appends without checking, so adding the same join twice makes it appear twice in every
        /// join view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }
        #region Trait     
        string IDataDictionaryTable.Module
        { get { return "Nominal Ledger"; } }
        string IDataDictionaryTable.ModuleShortCode
        { get { return "N"; } }
        string IDataDictionaryTable.Caption
        { get { return "Report Key"; } }
        string IDataDictionaryTable.TableName
        { get { return "nrpkey"; } }
        bool IDataDictionaryTable.IsAvailableInXRL
        { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        { get { return true; } }
        #endregion

        #region Field List construction
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the first read creates the list, and every later read skips
                // InitialiseFieldList and reuses it.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }
        #endregion
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Matches by reference, because == on the interface-typed ChildTable does no value
                // comparison, so another instance describing nrpkey would not match.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Copied into a new list on each read, so the result does not change if joins are
                // added afterwards.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        private void InitialiseFieldList()
        {
            // The list is replaced outright, and the seven entries are added alphabetically by
            // their first argument.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("nr_code", "Code", "Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("nr_desc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("nr_key", "Key", "Key", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
        }
    }
}
