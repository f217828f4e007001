/*
 * Describes the dmtemplate table for the data dictionary. Fixed strings give its module, caption
 * and name, and the field list is built on the first read of Fields. Joins arrive one at a time
 * through AddJoin and are kept in one list, which ParentJoins and ChildJoins filter by which side
 * of each join this table sits on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmtemplateTableModel : IDataDictionaryTable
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

        /// <summary>
        /// Stores the parent database exactly as given; with no null check, Database returns
        /// whatever was passed here.
        /// </summary>
        internal DmtemplateTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;

        }

        /// <summary>
        /// Appends without checking for duplicates, so a join added twice is reported twice by
        /// Joins, ParentJoins and ChildJoins.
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
        /// Returns the live join list rather than a copy, so joins added later also show through a
        /// reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Sales Pipeline Management"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "X"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Mail Merge Templates"; }
        }


        string IDataDictionaryTable.TableName
        {
            get { return "dmtemplate"; }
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
                // The list is built only on the first read and reused afterwards; AsReadOnly wraps
                // that same list rather than copying it.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps joins where this instance is the child, i.e. links up to parent tables; the
            // test is by reference, and a new list is built on every read.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            // The order of these adds is the order Fields reports; nine fields are defined, with
            // id as Numeric, state as Binary and the two dates as DateTime.
            _fields = new List<IDataDictionaryField>();
            /* dmtemplate.activtype */ _fields.Add(new DataDictionaryAssistantField("activtype", "Activity Type Code", "Activity Type Code", FieldDataTypes.NText));
            /* dmtemplate.code */ _fields.Add(new DataDictionaryAssistantField("code", "Template Code", "Code", FieldDataTypes.NText));
            /* dmtemplate.datecreated */ _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            /* dmtemplate.datemodified */ _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            /* dmtemplate.descript */ _fields.Add(new DataDictionaryAssistantField("descript", "Template Description", "Description", FieldDataTypes.NText));
            /* dmtemplate.fileloc */ _fields.Add(new DataDictionaryAssistantField("fileloc", "File Location", "File Location", FieldDataTypes.NText));
            /* dmtemplate.id */ _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Numeric));
            /* dmtemplate.mergetype */ _fields.Add(new DataDictionaryAssistantField("mergetype", "Mailmerge Type", "Mailmerge Type", FieldDataTypes.NText));
            /* dmtemplate.state */ _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary));

        }


    }


}
