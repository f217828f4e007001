/*
 * Describes the "zpool" spool control table to the data dictionary. It exposes a fixed caption,
 * table name, module and module short code, a list of 17 field definitions, and the joins attached
 * to it. Both availability flags return false, which keeps the table out of XRL and Reporting
 * Services. The field list is built on the first read of Fields, and joins collect in one list
 * that the Joins, ParentJoins and ChildJoins views all read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ZpoolTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it once.
        /// </summary>
        List<IDataDictionaryField> _fields;

        /// <summary>
        /// Reference to the parent database.
        /// </summary>
        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Fields are listed in this fixed order, and the caption is passed as both the second and
        /// the third argument of each definition.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Always starts from an empty list; it is reached only when _fields is still null.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("sp_cby", "Reported By", "Reported By", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sp_cdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sp_ctime", "Creation Time", "Creation Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sp_desc", "Description", "Description", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sp_file", "Report File Name", "Report File Name", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sp_origin", "Origin", "Origin", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sp_pby", "Printed By", "Printed By", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sp_pdate", "Printed Date", "Printed Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sp_platfrm", "Platform Type", "Platform Type", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sp_printer", "Printer", "Printer", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("sp_ptime", "Printed Time", "Printed Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sp_rephite", "Report Depth", "Report Depth", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("sp_repwide", "Report Width", "Report Width", FieldDataTypes.Currency));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
        }

        /// <summary>
        /// Stores the parent database only; fields and joins are not touched here.
        /// </summary>
        internal ZpoolTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// List of optional joins to other tables in the database or other databases.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Called by the parent join collection to add a join.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Appends without any duplicate check, so the same join added twice is counted twice.
            _joins.Add(join);
        }
        
        /// <summary>
        /// Returns a reference to the database containing this table.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // The live list is returned as is, so later AddJoin calls are visible through it.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "System"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "Y"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Spool Control"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "zpool"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both this and the Reporting Services flag return false, so the table is offered to
            // neither.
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
                // Lazily fills the field list on first access.
                if (_fields == null)
                    InitialiseFieldList();

                // A read-only view over the single cached list; callers cannot change it through
                // this view.
                return _fields.AsReadOnly();
            }           
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Filters to joins in which this table is the child, using reference comparison.
                // ToList copies the matches, so the result does not change when joins are added
                // later.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
                
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Filters to joins in which this table is the parent. A self-join whose two sides
                // are both this model appears here and in ParentJoins.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
    }
}
