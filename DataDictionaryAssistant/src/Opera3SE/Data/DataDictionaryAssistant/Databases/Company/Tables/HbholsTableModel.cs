/*
 * Describes the Personnel module's bank holidays table to the data dictionary through the
 * IDataDictionaryTable interface. The table name, caption, module and availability flags are fixed
 * values, while the field list is built the first time Fields is read. Joins arrive one at a time
 * through AddJoin into a single list. ParentJoins and ChildJoins are filtered views of that list,
 * chosen by which end of each join is this instance, so they only reflect joins added before they
 * are read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HbholsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read; after that the same list is reused.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added for this table, whichever side it is on.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal HbholsTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Appends with no duplicate check and no check that this table is an end of the join, so a
        /// join added twice is listed twice.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        /// <summary>
        /// Hands out the live list, so joins added later appear through a reference taken earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        string IDataDictionaryTable.Module { get { return "Personnel"; } }
        string IDataDictionaryTable.ModuleShortCode { get { return "H"; } }
        string IDataDictionaryTable.Caption { get { return "Bank Holidays"; } }
        string IDataDictionaryTable.TableName { get { return "hbhols"; } }
        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
        /// <summary>
        /// Builds the fields on the first read, then wraps the list with AsReadOnly so callers
        /// cannot add or remove fields.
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
                // Keeps the joins whose child is this instance, compared by reference, and copies
                // them into a new list, so each call returns a snapshot.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins but keeps the joins whose parent end is this instance.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// The order of the adds sets the order of Fields; each entry gives the column name, two
        /// captions and a data type.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("ha_date", "Bank Holiday Date", "Bank Holiday Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("ha_desc", "Description", "Description", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
        }

    }
}
