/*
 * Describes one company-database table to the data dictionary through IDataDictionaryTable: a
 * fixed table name, caption, module, availability flags, an eight-column field list and a set of
 * joins. The owning database object is passed in at construction, and joins are pushed in
 * afterwards through AddJoin by code in the same assembly. The field list is built only when
 * Fields is first read and is then kept. ParentJoins and ChildJoins are recomputed from the shared
 * join list on every read, split by which side of each join this instance sits on.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmkeymapTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which makes construction cheap and puts off
        /// building the field objects until something asks for them.
        /// </summary>
        private List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds every join registered for this table, in the order added, whether this table is
        /// the parent or the child side.
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();


        /// <summary>
        /// Only stores the owner; fields and joins are not populated here.
        /// </summary>
        internal DmkeymapTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }


        /// <summary>
        /// No duplicate or null check is made, so adding the same join twice makes it appear twice
        /// in Joins and in whichever filtered view it matches.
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
        /// Hands back the live list typed as read-only, so joins added later through AddJoin show
        /// up in a collection already returned.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get { return "Sales Pipeline Management"; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
        {
            get { return "X"; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            get { return "Primary Key Mappings"; }
        }

		string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return "dmkeymap"; }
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
        /// Unlike the other members, Fields is public rather than an explicit interface member, so
        /// it can be read on the class type as well as through the interface.
        /// </summary>
        public IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            // Compares each join's child side with this exact instance; ToList takes a snapshot,
            // so joins added after this call are not in the result.
            get { return _joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            // Mirror of ParentJoins: keeps joins whose parent side is this instance; a join naming
            // this table on both sides appears in both views.
            get { return _joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly(); }
        }




        private void InitialiseFieldList()
        {
            // Builds the columns in alphabetical order of column name, and that is the order
            // Fields returns them in.
            _fields = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("keyname", "Primary Key Name", "Primary Key Name", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("localkey", "Primary Key On Local", "Primary Key On Local", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("remotekey", "Primary Key On Server", "Primary Key On Server", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Long));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Blob));
 _fields.Add(new Databases.Core.DataDictionaryAssistantField("tablename", "Table Name", "Table Name", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Character));
        }
    }
}
