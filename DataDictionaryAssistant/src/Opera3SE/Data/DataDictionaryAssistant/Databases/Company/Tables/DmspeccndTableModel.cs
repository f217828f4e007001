/*
 * Describes the company table dmspeccnd to the data dictionary through IDataDictionaryTable. It
 * uses the same pattern as the other table models: a parent database fixed at construction, joins
 * added afterwards through AddJoin, and a column list built only when Fields is first read. Its
 * seven columns are an id, a code and a description, a Memo details column, creation and
 * modification dates, and a state column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmspeccndTableModel : IDataDictionaryTable
    {
        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Joins, ParentJoins and ChildJoins all read from this list; each join is stored once and
        /// is classified at read time by which side refers to this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        private List<IDataDictionaryField> _fields;

        internal DmspeccndTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        internal void AddJoin (IDataDictionaryJoin join)
        {
            // Appends without checking for duplicates or whether either side refers to this table;
            // a join that names neither side as this table still appears in Joins but in neither
            // ParentJoins nor ChildJoins.
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return this._database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return this._joins; }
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
            get { return "Special Conditions"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmspeccnd"; }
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
                // A null list means the columns have not been built yet; nothing resets it
                // afterwards, so every later read returns the same descriptors.
                if (this._fields == null) 
                    this.InitialiseFieldList();

                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Filtering by reference to this instance and then copying to a new list gives the
            // caller a fixed snapshot of the joins in which this table is the child.
            get { return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// The order of these calls is the order Fields exposes, and details is the only Memo
        /// column among the seven.
        /// </summary>
        private void InitialiseFieldList ()
        {
            this._fields = new List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
				this._fields.Add(new DataDictionaryAssistantField ("code", "Special Condition Code", "Special Condition Code", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("datecreated", "Date created", "Date created", FieldDataTypes.Date));
				this._fields.Add(new DataDictionaryAssistantField ("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
				this._fields.Add(new DataDictionaryAssistantField ("descript", "Special Condition Description", "Special Condition Description", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("details", "Details", "Details", FieldDataTypes.Memo));
				this._fields.Add(new DataDictionaryAssistantField ("id", "Id", "Id", FieldDataTypes.Guid));
				this._fields.Add(new DataDictionaryAssistantField ("state", "State", "State", FieldDataTypes.CustomFile));
        }
    }
}
