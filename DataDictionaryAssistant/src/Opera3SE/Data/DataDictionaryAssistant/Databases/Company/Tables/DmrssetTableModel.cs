/*
 * Describes the dmrsset table of the company database as metadata for the data dictionary
 * assistant: its module, caption, table name, availability flags, fields and joins. The owning
 * database is passed to the internal constructor, and joins are appended afterwards through
 * AddJoin. The field list is built only when Fields is first read. ParentJoins and ChildJoins both
 * filter the one join list, by whether this instance is on the child side or the parent side.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmrssetTableModel : IDataDictionaryTable
    {
        #region Member Variables
        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and later
        /// reads reuse it.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds every join added for this table, whichever side it is on; the direction is worked
        /// out only when ParentJoins or ChildJoins is read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        #endregion

        /// <summary>
        /// Internal, so only code in this assembly can create the model; the parent is stored as
        /// given, with no null check.
        /// </summary>
        internal DmrssetTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #region IDataDictionaryTable Implementation

        /// <summary>
        /// Appends with no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in the filtered lists.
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
        /// Hands back the list itself rather than a copy, so joins added later are visible through
        /// a reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Service Management"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Resource Scheduler S"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmrsset"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Compares by reference, so a join counts here only when its ChildTable is this exact
            // instance. ToList takes a snapshot, so joins added after the read are not in the
            // returned collection. A join that names this table on both sides also appears in
            // ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();


            _fields.Add( new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add( new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add( new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add( new DataDictionaryAssistantField("rscalltype", "RS Call Type", "RS Call Type", FieldDataTypes.String));
            _fields.Add( new DataDictionaryAssistantField("rsgender", "RS Gender", "RS Gender", FieldDataTypes.String));
            _fields.Add( new DataDictionaryAssistantField("rsnoneng", "RS Non-engineering", "RS Non-engineering", FieldDataTypes.Logical));
            _fields.Add( new DataDictionaryAssistantField("rsouthours", "RS Out Of Hours", "RS Out Of Hours", FieldDataTypes.Logical));
            _fields.Add( new DataDictionaryAssistantField("rsshowfull", "RS Show Full Day", "RS Show Full Day", FieldDataTypes.Logical));
            _fields.Add( new DataDictionaryAssistantField("rsteam", "RS Team", "RS Team", FieldDataTypes.String));
            _fields.Add( new DataDictionaryAssistantField("rstimetype", "RS Time Type", "RS Time Type", FieldDataTypes.Numeric));
            _fields.Add( new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));
            _fields.Add( new DataDictionaryAssistantField("userid", "User ID", "User ID", FieldDataTypes.String));

        }
        #endregion
    }
}
