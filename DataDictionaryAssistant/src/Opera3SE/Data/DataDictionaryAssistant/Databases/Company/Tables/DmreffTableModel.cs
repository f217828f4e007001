/*
 * Describes one table to the data dictionary assistant, giving its module, captions, table name,
 * flags that make it available in XRL and Reporting Services, and twelve columns. The constructor
 * records only the parent database. The column list is built on the first read of Fields. Joins
 * come in through AddJoin, and the Joins, ParentJoins and ChildJoins views are read from them on
 * demand.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmreffTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; Fields checks for null before it builds the list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Built along with the object, so reading the join views before any AddJoin call gives an
        /// empty result and not null.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #region IDataDictionaryTable Implementation

        internal DmreffTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or whether this table is on either side of the
        /// join.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        /// <summary>
        /// The list itself is returned, unlike the filtered views below, which are copies made at
        /// the time of the read.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;
        string IDataDictionaryTable.Module => "Sales Pipeline Management";
        string IDataDictionaryTable.ModuleShortCode => "X";
        string IDataDictionaryTable.Caption => "Referral Methods";
        string IDataDictionaryTable.TableName => "dmreff";
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the same cached list on every call, so all callers see the same
                // twelve entries.
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Reference match on the child side; a join added with this table as parent only appears
        /// in ChildJoins instead.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Filters again on each read, so a list returned earlier misses joins added after it was
        /// built.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        private void InitialiseFieldList()
        {
            // Twelve entries, kept in column-name order. Besides the date and auto-increment
            // columns, "cost" and "schdays" are typed Currency, and "notes" uses OwnForm like
            // "details" in other tables.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("code", "Referral Method Code", "Code", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("cost", "Campaign Cost", "Campaign Cost", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("defact", "Default Activity Type Code", "Default Activity Type Code", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("descript", "Referral Method Description", "Description", FieldDataTypes.NotSet));
            _fields.Add(new DataDictionaryAssistantField("enddate", "End Date", "End Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement));
            _fields.Add(new DataDictionaryAssistantField("notes", "Notes", "Notes", FieldDataTypes.OwnForm));
            _fields.Add(new DataDictionaryAssistantField("schdays", "Schedule Days", "Schedule Days", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("startdate", "Start Date", "Start Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.OpenFor));
        }

        #endregion
    }
}
