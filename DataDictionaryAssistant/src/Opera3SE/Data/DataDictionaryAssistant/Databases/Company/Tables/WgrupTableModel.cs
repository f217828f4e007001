/*
 * Describes the payroll table wgrup, captioned Groups, to the data dictionary in the same shape as
 * the wgonf model. Fixed metadata comes from explicit interface members, and the field list is
 * built on the first read of Fields. The join list is filled after construction through AddJoin
 * and split by side in ParentJoins and ChildJoins. Unlike wgonf, this table reports itself as
 * available to both XRL and Reporting Services.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WgrupTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// The parent database is stored as given, with no null check, and the Database property
        /// returns it unchanged.
        /// </summary>
        internal WgrupTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live join list, so joins added later through AddJoin appear here without
            // a new call.
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return "Groups"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return "wgrup"; }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }
        public System.Collections.Generic.IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // InitialiseFieldList runs only while _fields is null, so repeated reads share the
                // same eight field objects. Each read wraps them in a new read-only view.
                return _fields.AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Builds a new list on every read, holding the joins whose child side is this
                // instance. ChildJoins below does the same for the parent side.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        private void InitialiseFieldList()
        {
            // Declares eight columns in the order shown, none with a shortlist. wg_group holds the
            // numeric group code, and wg_refp is captioned Checksum.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoInc));
            _fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("wg_group", "Group Code", "Group Code", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wg_name", "Group Name", "Group Name", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wg_refp", "Checksum", "Checksum", FieldDataTypes.String));
        }


    }
}
