/*
 * Describes the dmtran table in the same shape as the other table models. Its name, caption and
 * module are fixed strings, and its fields are built lazily on the first read of Fields. Joins
 * added through AddJoin share one list, which ParentJoins and ChildJoins each filter afresh on
 * every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmtranTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// The List of Fields for this table.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// This is the IDataDictionaryDatabase instance that is the parent of this table
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// This is the list of IDataDictionaryJoin instances where this table is part of the JOIN Statment (both as a Parent or Child).
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmtranTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // No null check is made, so the Database property hands back exactly this argument.
            _database = parentDatabase;

        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Nothing stops the same join being added more than once. Every read of ParentJoins or
            // ChildJoins sees all joins added up to that moment.
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Exposes the underlying list itself, so later AddJoin calls are visible through it.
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
            get { return "Transaction Codes"; }
        }


        string IDataDictionaryTable.TableName
        {
            get { return "dmtran"; }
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
                // Later reads skip the build and return a read-only wrapper over the same list.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Selects joins where this instance is the parent, compared by reference. The result
            // is a fresh snapshot list, so joins added afterwards do not appear in it.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // Six fields are added here, in the order Fields returns them: code and descript as
            // NText, the two dates as DateTime, id as Numeric and state as Binary.
            _fields = new List<IDataDictionaryField>();
            /* dmtran.code */ _fields.Add(new DataDictionaryAssistantField("code", "Code", "Code", FieldDataTypes.NText));
            /* dmtran.datecreated */ _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            /* dmtran.datemodified */ _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            /* dmtran.descript */ _fields.Add(new DataDictionaryAssistantField("descript", "Description", "Description", FieldDataTypes.NText));
            /* dmtran.id */ _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Numeric));
            /* dmtran.state */ _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));

        }


    }


}
