/*
 * Describes the "dmcallxs" accessory table of the service module to the data dictionary, with the
 * same pattern as the other table models. The constructor stores the owning database and AddJoin
 * collects joins into one list. ParentJoins and ChildJoins filter that list by whether this
 * instance is the child or parent side. The column list is built lazily on the first read of
 * Fields.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmcallxsTableModel : IDataDictionaryTable
    {
        List<IDataDictionaryField> _fields = null;

        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Shared by Joins, ParentJoins and ChildJoins; only AddJoin ever adds to it.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmcallxsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the database given to the constructor, which may be null if the caller passed
        /// null.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins  => _joins;

        string IDataDictionaryTable.Module =>"Service Management";
        string IDataDictionaryTable.ModuleShortCode =>"T";
        string IDataDictionaryTable.Caption =>"HDC Accessories";
        string IDataDictionaryTable.TableName =>"dmcallxs";
        bool IDataDictionaryTable.IsAvailableInXRL =>true;
        bool IDataDictionaryTable.IsAvailableInReportingServices =>true;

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
                // Compares by reference against this instance, so a join naming another object for
                // the same table would not match; a new list is built on every call.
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

        void InitialiseFieldList()
        {
            // Runs once, because Fields only calls it while _fields is still null.
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("callxsid", "ID", "ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // Presumably the link to the helpdesk call record, though no join is declared here;
            // any join must be added through AddJoin.
            _fields.Add(new DataDictionaryAssistantField("helpid", "Helpdesk ID", "Helpdesk ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("serialno", "Serial Number", "Serial Number", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.MultiSelect));
            _fields.Add(new DataDictionaryAssistantField("xscode", "Accessory Code", "Accessory Code", FieldDataTypes.Text));
        }
    }
}
