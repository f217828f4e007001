/*
 * Describes one database table for a data dictionary: fixed metadata, a field list built on demand
 * and joins supplied from outside. The owning database is set at construction, and joins arrive
 * later through AddJoin. ParentJoins and ChildJoins split that one join list by which end of each
 * join is this table. Fields stays empty until first read, then the same list is reused.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so they can only be reached through an
    /// IDataDictionaryTable reference; Fields is the one public property.
    /// </summary>
    public class CstrucTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read.
        /// </summary>
        List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions in one list; ParentJoins and ChildJoins filter it on
        /// demand rather than keeping two lists.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal CstrucTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking, so adding the same join twice makes it appear twice in Joins
        /// and in the filtered views.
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
        /// Returns the backing list itself, so joins added later through AddJoin also show up
        /// through an earlier reference.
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
                return "Bill of Materials";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "B";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Assembly Components";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "cstruc";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get
            {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each read wraps the same cached list in a new read-only view, so callers cannot add or
        /// remove fields.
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

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Matches by reference to this instance. For example, a join whose ChildTable is
                // this table and whose ParentTable is another table lands here, not in ChildJoins;
                // a join with this table at both ends appears in both. Each read builds a new
                // list, so it is a snapshot.
                return (from j in _joins where j.ChildTable == this select j).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return (from j in _joins where j.ParentTable == this select j).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Adds fifteen fields in alphabetical order of column name; the second and third
        /// constructor arguments repeat the same text in every entry.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("cv_assembl", "Assembly Item Code", "Assembly Item Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cv_codesc", "Description", "Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cv_compone", "Component Code", "Component Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cv_coquant", "Component Quantity", "Component Quantity", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("cv_coref", "Reference", "Reference", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cv_loc", "Component Warehouse", "Component Warehouse", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cv_notes", "Notes", "Notes", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("cv_phassm", "Phantom", "Phantom", FieldDataTypes.Bit));
            _fields.Add(new DataDictionaryAssistantField("cv_seqno", "Sequence", "Sequence", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("cv_subassm", "Sub-Assembly", "Sub-Assembly", FieldDataTypes.Bit));
            _fields.Add(new DataDictionaryAssistantField("cv_subseq", "Sub-Sequence", "Sub-Sequence", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.VariableLengthBinary));
        }
    }
}
