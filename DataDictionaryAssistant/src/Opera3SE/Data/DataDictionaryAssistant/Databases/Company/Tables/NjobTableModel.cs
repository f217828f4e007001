/*
 * Describes the njob table of the company database as data dictionary metadata: its module,
 * caption, table name, availability flags, field list and joins. The owning database passes itself
 * to the internal constructor and registers joins through AddJoin. The field list is built only
 * when Fields is first read. ParentJoins and ChildJoins sort the registered joins by which side of
 * each join this instance sits on.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NjobTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields, which fills it once through
        /// InitialiseFieldList.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Can hold joins where this table is the parent or the child. The two filtered properties
        /// below split them by reference comparison against this instance.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal NjobTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check, so a join added twice is listed twice in Joins and in
        /// whichever filtered view matches it.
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
        /// Hands out the live list rather than a copy, so joins added later show up through a
        /// reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        #region Table info        


        string IDataDictionaryTable.Module
        {
            get { return "Nominal Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "N"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Nominal Department"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "njob"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        #endregion

        #region Field Definitions

        /// <summary>
        /// The first call builds the 8 fields and later calls reuse that list. Each call returns a
        /// new read-only wrapper over the same list.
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
        /// Joins where this table is the child side. Filtering plus ToList makes a fresh snapshot
        /// on every call, so a later AddJoin does not change a collection returned earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Joins where this table is the parent side. A join with this instance on both sides
        /// appears here and in ParentJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Entries are added in alphabetical order of column code, and that is the order Fields
        /// yields them.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "datecreated", 
                caption: "Date created", 
                description: "Date created", 
                dataType: FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "datemodified", 
                caption: "Date modified", 
                description: "Date modified",
                dataType: FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "id", 
                caption: "Unique Id",
                description: "Unique Id", 
                dataType: FieldDataTypes.Internal));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "no_crbudg", 
                caption: "Credit Budget", 
                description: "Credit Budget", 
                dataType: FieldDataTypes.CurrencyValue));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "no_desc", 
                caption: "Description", 
                description: "Description", 
                dataType: FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "no_extcode", 
                caption: "External Job Code", 
                description: "External Job Code", 
                dataType: FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "no_job", 
                caption: "Department", 
                description: "Department", 
                dataType: FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField(
                tableCode: "state", 
                caption: "State", 
                description: "State", 
                dataType: FieldDataTypes.ConstantValue));
        }
        #endregion

    }
}
