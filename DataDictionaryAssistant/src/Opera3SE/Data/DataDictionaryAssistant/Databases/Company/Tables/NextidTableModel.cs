/*
 * Describes the nextid table to data dictionary consumers through IDataDictionaryTable: its name,
 * caption, module, availability flags, fields and joins. The parent database is fixed at
 * construction. Joins arrive afterwards through AddJoin, and every join view reads the same list.
 * The field list is built the first time Fields is read and reused on later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class NextidTableModel : IDataDictionaryTable
    {
        #region Fields

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once and it is
        /// never rebuilt.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added, whichever side this table is on; ParentJoins and ChildJoins
        /// split it by comparing each join's ends against this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion Fields

        #region Constructors

        internal NextidTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// There is no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #endregion Methods

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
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
            get { return "Next ID"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "nextid"; }
        }

        /// <summary>
        /// Both availability flags return false, so consumers reading them treat this table as
        /// unavailable to XRL and to Reporting Services.
        /// </summary>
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

        #endregion IDataDictionaryTable Members

        #region Additional Properties


        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null test makes the first read build the list and later reads reuse it; each
                // read returns a new read-only wrapper over that same list.
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        #endregion Additional Properties

        #region IDataDictionaryTable Members


        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Compares references, so a join lands here only when its ChildTable is this very
            // instance; a self-join whose ends are both this table appears in ParentJoins and in
            // ChildJoins.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        #endregion IDataDictionaryTable Members

        /// <summary>
        /// Adds six fields in column-name order: two DateTime timestamps, the string id, nextid and
        /// tablename columns, and the Int state column.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("nextid", "NEXTID", "NEXTID", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Int));
            _fields.Add(new DataDictionaryAssistantField("tablename", "TABLENAME", "TABLENAME", FieldDataTypes.String));
        }
    }
}
