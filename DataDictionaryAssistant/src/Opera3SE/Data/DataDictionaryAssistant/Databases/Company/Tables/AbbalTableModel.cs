/*
 * Describes one table's schema as metadata: its name, caption, module, availability flags, the
 * fields it holds and the joins linking it to other tables. Instances are created through the
 * internal constructor with their parent database, and joins are registered afterwards through
 * AddJoin. Readers then consume the model through IDataDictionaryTable. The field list is built
 * lazily on the first read of Fields and kept for later reads. The one join list backs the Joins,
 * ParentJoins and ChildJoins views, so joins added after construction show up in every later read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Of the interface members only Fields is public on the class; the rest are explicit
    /// implementations, reachable only through an IDataDictionaryTable reference.
    /// </summary>
    public class AbbalTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first Fields read calls InitialiseFieldList; the null check in
        /// Fields is what marks the list as not yet built.
        /// </summary>
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once by the constructor and returned unchanged by Database, so passing null to the
        /// constructor makes Database return null.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created eagerly so AddJoin and the join views work before any join is added; with no
        /// joins, Joins, ParentJoins and ChildJoins are all empty.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so instances come only from code in the same assembly; the parent database is
        /// stored as given, without checks.
        /// </summary>
        internal AbbalTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or null, so the same join added twice appears
        /// twice in every join view, and a null entry would make the ParentJoins and ChildJoins
        /// filters throw when they read its tables.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller holding this collection sees joins
        /// added later through AddJoin.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            get { return "Cashbook"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "A"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "ECB Bank Balances"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "abbal"; }
        }

        /// <summary>
        /// Both availability flags are fixed to false for this table.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read fills the list; later reads skip this step and reuse the same
                // list.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the existing list without copying, so each read returns a new
                // read-only wrapper over the one shared field list.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps joins whose ChildTable is this exact instance, compared by reference. ToList takes
        /// a snapshot, so joins added later do not appear in a collection already returned. For
        /// example, a join with ChildTable set to this and ParentTable set to another table appears
        /// here but not in ChildJoins, while a self-join with both ends set to this appears in
        /// both.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Mirror of ParentJoins: keeps joins whose ParentTable is this instance, again as a
        /// snapshot taken at the time of the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Builds the 23 field definitions in a fixed order, each with a column name, two identical
        /// caption strings and a data type; callers of Fields see the fields in this same order.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_1dcbal", "1 Day Cleared Bal.", "1 Day Cleared Bal.", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_2dcbal", "2 Day Cleared Bal.", "2 Day Cleared Bal.", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_acnt", "Bank Account", "Bank Account", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_ccval", "Cleared Credit Value", "Cleared Credit Value", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_clrbal", "Cleared Balance", "Cleared Balance", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_cntr", "Cost Centre", "Cost Centre", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_credits", "No. of Credits", "No. of Credits", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_creval", "Credit Value", "Credit Value", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_curbal", "Current CB Balance", "Current CB Balance", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_debits", "No. of Debits", "No. of Debits", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_debval", "Debit Value", "Debit Value", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_dldate", "Date of Bal. Update", "Date of Bal. Update", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_dltime", "Time of Bal. Update", "Time of Bal. Update", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_fcurr", "Currency Code", "Currency Code", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_recbal", "Reconc. CB Balance", "Reconc. CB Balance", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_statbal", "Statement Balance", "Statement Balance", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_timetxt", "Text Time of Update", "Text Time of Update", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_ucval", "Uncleared Credit Val", "Uncleared Credit Val", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Currency));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("ab_user", "User ID", "User ID", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            // The closing four columns, datecreated, datemodified, id and state, typed Date, Date,
            // Guid and Int, appear with the same names and types in the abfunc model as well.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Guid));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
        }
    }
}
