/*
 * Describes the Purchase Ledger counterpart's sibling, the Sales Ledger history options table
 * hparm, to the data dictionary. Fixed metadata comes from constant getters, while fields and
 * joins live in instance state. The field list is built on the first read of Fields and reused
 * after that. Joins arrive one at a time through AddJoin from code in the same assembly and are
 * split into parent and child joins by comparing each join's ends with this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HparmTableModel : IDataDictionaryTable
    { 
        /// <summary>
        /// Internal, so only code in this assembly creates table models; the database given here is
        /// what Database returns, and nothing checks it for null.
        /// </summary>
        internal HparmTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without a duplicate check, so adding the same join twice makes it show twice in
        /// Joins and in whichever of ParentJoins or ChildJoins matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

        /// <summary>
        /// Stays null until Fields is first read, when InitialiseFieldList fills it.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Returns every join added, in the order added, whichever end of the join this table is
        /// on.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Sales Ledger"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "S"; } }
        string IDataDictionaryTable.Caption { get { return "History Options"; } }
        string IDataDictionaryTable.TableName { get { return "hparm"; } }
        /// <summary>
        /// Both availability flags are fixed at false for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }
        /// <summary>
        /// Builds the list once, then wraps that same list read-only on each read, so every call
        /// sees the same 17 fields in the same order.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields { get { if (_fields == null) InitialiseFieldList(); return _fields.AsReadOnly(); } }
        /// <summary>
        /// Interface references are compared by reference here, so only joins whose ChildTable is
        /// this very instance count; the result is a copy, so joins added later need a fresh read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        /// <summary>
        /// Like ParentJoins but matches the parent end; a join with this table at both ends appears
        /// in both lists, and one with this table at neither end appears in neither.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }
        /// <summary>
        /// Replaces _fields with a new list; Fields calls it only while _fields is null, so the
        /// fields are built once per instance.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            // Columns are added in alphabetical order of name, and this is the order Fields
            // returns them in.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an1seq", "Analysis 1 Sequence", "Analysis 1 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an1titl", "Analysis 1 Title", "Analysis 1 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an2seq", "Analysis 2 Sequence", "Analysis 2 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an2titl", "Analysis 2 Title", "Analysis 2 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an3seq", "Analysis 3 Sequence", "Analysis 3 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an3titl", "Analysis 3 Title", "Analysis 3 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an4seq", "Analysis 4 Sequence", "Analysis 4 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an4titl", "Analysis 4 Title", "Analysis 4 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an5seq", "Analysis 5 Sequence", "Analysis 5 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an5titl", "Analysis 5 Title", "Analysis 5 Title", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an6seq", "Analysis 6 Sequence", "Analysis 6 Sequence", FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_an6titl", "Analysis 6 Title", "Analysis 6 Title", FieldDataTypes.String));
            // The only integer field, and the one column hparm has that hpparm lacks.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("hs_retain", "Periods to Retain", "Periods to Retain", FieldDataTypes.Integer));
            // id and state close the list as the two date fields open it; hpparm has the same
            // four.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RecordState));
        }
    }
}
