/*
 * Describes a knowledge-base table in the company database to the data dictionary through
 * IDataDictionaryTable, giving fixed metadata, sixteen columns and a list of joins. The parent
 * database is handed in when the object is created, and joins arrive afterwards through the
 * internal AddJoin. Fields builds its list lazily on first access and reuses it on later reads.
 * ParentJoins and ChildJoins filter the one shared join list each time they are read, so their
 * results depend on how many joins have been added by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmknowlTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields triggers InitialiseFieldList; after that the same
        /// list backs every returned read-only view.
        /// </summary>
        private List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Shared store behind Joins, ParentJoins and ChildJoins; it only grows, through AddJoin.
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();


        /// <summary>
        /// Keeps the owning database so the interface's Database property can return it; nothing
        /// else is set up here.
        /// </summary>
        internal DmknowlTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        /// <summary>
        /// Appends without checks; a join that names neither this table as parent nor as child is
        /// still listed by Joins but by neither filtered view.
        /// </summary>
        internal void AddJoin(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }



        CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }
        /// <summary>
        /// Returns the list itself rather than a copy, so later AddJoin calls are visible through a
        /// collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get { return "Service Management"; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
        {
            get { return "T"; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            get { return "Knowledge Base"; }
        }

		string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return "dmknowl"; }
        }


        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }


        /// <summary>
        /// Public so it can be read directly on the class; the other members are explicit
        /// implementations and are reachable only through the interface.
        /// </summary>
        public IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the cached list without copying it, so each read costs one
                // small wrapper allocation.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            // Keeps joins whose ChildTable is this very instance; the result is a fresh list on
            // every call, so repeated reads allocate again.
            get { return _joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            // Keeps joins whose ParentTable is this instance, the counterpart of ParentJoins.
            get { return _joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly(); }
        }




        private void InitialiseFieldList()
        {
            // Sixteen columns, listed alphabetically by column name. Each field gets the column
            // name, two identical text labels and a data type; several columns such as changedid,
            // createdid, eregid, helpid and lastedit reuse the column name as their label.
            _fields = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("changedid", "changedid", "changedid", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("createdid", "createdid", "createdid", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("eregid", "eregid", "eregid", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("helpid", "helpid", "helpid", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("keywords", "Key Words", "Key Words", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("knowldesc", "Description", "Description", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("knowlid", "Knowledge Base Id", "Knowledge Base Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 // knowlnotes and knowlrtf are both typed as Memo, while state below is the only Blob column.
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("knowlnotes", "Notes", "Notes", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("knowlrtf", "Notes (RTF)", "Notes (RTF)", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("knowltype", "Type", "Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("lastedit", "lastedit", "lastedit", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("pstk", "Part Code", "Part Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Blob));
        }
    }
}
