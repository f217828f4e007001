/*
 * Describes the company database table dmslaprof to the data dictionary through
 * IDataDictionaryTable: a fixed module, caption and availability flags, a list of column
 * descriptors built on demand, and the joins that link it to other tables. The parent database is
 * supplied once through the constructor. Joins arrive afterwards through AddJoin from code in the
 * same assembly, so the join properties reflect only what has been added by the time they are
 * read. The column list is not built until Fields is first read, and every later read reuses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Most members are explicit interface implementations, so they can be reached only through an
    /// IDataDictionaryTable reference; Fields is the only one that is also public on the class
    /// itself.
    /// </summary>
    public class DmslaprofTableModel : IDataDictionaryTable
    {
        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added to this table, whether this table is the parent or the child
        /// side; ParentJoins and ChildJoins split the list by comparing each side with this
        /// instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Stays null until Fields is first read, and that null is what makes Fields call
        /// InitialiseFieldList.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the table and give
        /// it its owning database.
        /// </summary>
        internal DmslaprofTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        /// <summary>
        /// No duplicate check is made, so adding the same join twice makes it appear twice in Joins
        /// and in whichever of ParentJoins or ChildJoins it matches.
        /// </summary>
        internal void AddJoin (IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return this._database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // The live list is returned without a copy, so joins added later also show up through
            // a reference that was handed out earlier.
            get { return this._joins; }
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
            get { return "SLA Profiles"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "dmslaprof"; }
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
                // The first read builds the list, and later reads skip this step and reuse the
                // same descriptor objects.
                if (this._fields == null) 
                    this.InitialiseFieldList();

                // AsReadOnly wraps the list in a new read-only view on each call rather than
                // copying it, so callers cannot add or remove columns through the result.
                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps only the joins in which this table is the child side. The == test compares
            // references because both operands are typed as interfaces. ToList takes a snapshot,
            // so a later AddJoin call does not change a collection that was already returned.
            get { return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Works the same way as ParentJoins but keeps the joins whose parent side is this
            // instance; a join that names this table on both sides would appear in both
            // collections.
            get { return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Creates one descriptor per column from its column name, the same caption text passed
        /// twice, and its data type. Entries are added in column-name order, which is the order in
        /// which Fields returns them.
        /// </summary>
        private void InitialiseFieldList ()
        {
            this._fields = new List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
				this._fields.Add(new DataDictionaryAssistantField ("allocated", "Max. Time To Allocated", "Max. Time To Allocated", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("amberalloc", "Amber Alert Allocated", "Amber Alert Allocated", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("ambercomp", "Amber Alert Completion", "Amber Alert Completion", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("amberplan", "Amber Alert Planned", "Amber Alert Planned", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("ambertrav", "Amber Alert Travelling", "Amber Alert Travelling", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("amberwork", "Amber Alert Working", "Amber Alert Working", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("code", "Code", "Code", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("complete", "Max. Time To Completion", "Max. Time To Completion", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("datecreated", "Date created", "Date created", FieldDataTypes.Date));
				this._fields.Add(new DataDictionaryAssistantField ("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
				this._fields.Add(new DataDictionaryAssistantField ("descript", "Description", "Description", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("disastrec", "Disaster Recovery Backup", "Disaster Recovery Backup", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("emchgs", "Emergency Call Out Charges", "Emergency Call Out Charges", FieldDataTypes.Decimal));
				this._fields.Add(new DataDictionaryAssistantField ("finishtime", "Support Finish Time", "Support Finish Time", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("id", "Id", "Id", FieldDataTypes.Guid));
				this._fields.Add(new DataDictionaryAssistantField ("knowaccess", "Access To Knowledge Base", "Access To Knowledge Base", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("lbankhols", "Include Bank Holidays", "Include Bank Holidays", FieldDataTypes.Logical));
				this._fields.Add(new DataDictionaryAssistantField ("lweekends", "Include Weekends", "Include Weekends", FieldDataTypes.Logical));
				this._fields.Add(new DataDictionaryAssistantField ("minhours", "Minimum Worksheet Hours", "Minimum Worksheet Hours", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("partsloan", "Parts Loan Basis", "Parts Loan Basis", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("planned", "Max. Time To Planned", "Max. Time To Planned", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("pmmaintvis", "Number Of PM Maint Visits", "Number Of PM Maint Visits", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("preftrain", "Preferential Training Rates", "Preferential Training Rates", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("premiums", "Premiums", "Premiums", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("remotediag", "Remote Diagnostics", "Remote Diagnostics", FieldDataTypes.Decimal));
				this._fields.Add(new DataDictionaryAssistantField ("repparts", "Replacement Parts", "Replacement Parts", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("starttime", "Support Start Time", "Support Start Time", FieldDataTypes.Int));
				// The state column is the only one typed CustomFile; every other column uses a
				// plain type such as Int, Char, Decimal, Date, Logical or Guid.
				this._fields.Add(new DataDictionaryAssistantField ("state", "State", "State", FieldDataTypes.CustomFile));
				this._fields.Add(new DataDictionaryAssistantField ("suppaccess", "Call Out Line / Support Access", "Call Out Line / Support Access", FieldDataTypes.Char));
				this._fields.Add(new DataDictionaryAssistantField ("techsupp", "Technical Support Basis", "Technical Support Basis", FieldDataTypes.Decimal));
				this._fields.Add(new DataDictionaryAssistantField ("travelling", "Max. Time To Travelling", "Max. Time To Travelling", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("wconsfoc", "Consumable Free Of Charge", "Consumable Free Of Charge", FieldDataTypes.Logical));
				this._fields.Add(new DataDictionaryAssistantField ("wexpfoc", "Expenses Free Of Charge", "Expenses Free Of Charge", FieldDataTypes.Logical));
				this._fields.Add(new DataDictionaryAssistantField ("working", "Max. Time To Working", "Max. Time To Working", FieldDataTypes.Int));
				this._fields.Add(new DataDictionaryAssistantField ("wpartfoc", "Parts Free Of Charge", "Parts Free Of Charge", FieldDataTypes.Logical));
				this._fields.Add(new DataDictionaryAssistantField ("wtimefoc", "Time Free Of Charge", "Time Free Of Charge", FieldDataTypes.Logical));
        }
    }
}
