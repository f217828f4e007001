/*
 * Describes the aalog table of the Cashbook module for the data dictionary: fixed metadata, a
 * field list built lazily, and a join list filled through AddJoin. ParentJoins and ChildJoins both
 * filter that one list by which side of each join this table sits on.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class AalogTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then creates it once, and
        /// later reads reuse the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Returns the join list itself rather than a copy, so joins added later through AddJoin
        /// show up here at once.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Cashbook";
        string IDataDictionaryTable.ModuleShortCode => "A";

        string IDataDictionaryTable.Caption => "ECB Activity Log";

        string IDataDictionaryTable.TableName => "aalog";

        bool IDataDictionaryTable.IsAvailableInXRL => false;

        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        /// <summary>
        /// The first read builds the list; AsReadOnly then wraps it so callers cannot add or remove
        /// fields.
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
        /// Joins in which this table is the child, compared by reference; a new list is built on
        /// every read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins 
            => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Joins in which this table is the parent; a self-join naming this table on both sides
        /// appears both here and in ParentJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins 
            => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        internal AalogTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Adds without any checks: a duplicate appears twice, and a join naming neither side as
        /// this table stays in Joins but appears in neither filtered view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Twelve fields in alphabetical order of column name; each takes the column name, then the
        /// same caption text twice, then the data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("aa_acnt", "Bank Account", "Bank Account", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("aa_bksoft", "Banking Software", "Banking Software", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("aa_cntr", "Cost Centre", "Cost Centre", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("aa_date", "Date of Activity", "Date of Activity", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("aa_extra", "Extra Data", "Extra Data", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("aa_func", "Function Code", "Function Code", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("aa_time", "Time of Activity", "Time of Activity", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("aa_user", "User ID", "User ID", FieldDataTypes.CharacterSet));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));

        }
    }
}
