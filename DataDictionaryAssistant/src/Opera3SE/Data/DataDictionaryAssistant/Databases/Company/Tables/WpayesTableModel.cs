/*
 * Describes the Payroll table "wpayes" to the data dictionary. The parent database is stored by
 * the constructor, joins are added by internal code through AddJoin, and the seven field
 * descriptions are built on first use of Fields and kept. Every property except Fields is an
 * explicit interface member, so it is visible only through an IDataDictionaryTable reference.
 * Neither XRL nor Reporting Services availability is claimed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WpayesTableModel : IDataDictionaryTable
    {
#region Fields

        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds joins in both directions. It changes only through AddJoin and is split by
        /// ParentJoins and ChildJoins according to which end matches this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

#endregion

#region Constructors

        internal WpayesTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

#endregion

#region Methods

        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Accepts duplicates and null without complaint; a repeated join appears more than
            // once in every join view.
            _joins.Add(join);
        }
#endregion

#region Properties
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Exposes the same list object that AddJoin writes to, so the contents seen through it
            // can change after it is obtained.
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
            get { return "Tax Tables"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "wpayes"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null test makes the build happen once; later reads reuse the list and return
                // a fresh read-only view of it.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps the joins where this table is the child end. Because the result is a snapshot,
            // later additions are not included.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
#endregion

#region Private Methods
        private void InitialiseFieldList()
        {

            // Fields lists these in order: the two DateTime stamps, id, state, then the three
            // floating-point we_ columns.
            _fields = new List<IDataDictionaryField> { new DataDictionaryAssistantField("datecreated", "Date created","Date created", FieldDataTypes.DateTime), 	
																new DataDictionaryAssistantField("datemodified", "Date modified","Date modified", FieldDataTypes.DateTime), 	
																new DataDictionaryAssistantField("id", "Id","Id", FieldDataTypes.StandardNumeric), 	
																new DataDictionaryAssistantField("state", "State","State", FieldDataTypes.TinyNumeric), 	
																new DataDictionaryAssistantField("we_cmbw", "Cumulative Bandwidth","Cumulative Bandwidth", FieldDataTypes.FloatingPoint), 	
																new DataDictionaryAssistantField("we_intx", "Percentage","Percentage", FieldDataTypes.FloatingPoint), 	
																new DataDictionaryAssistantField("we_number", "Tax Number","Tax Number", FieldDataTypes.FloatingPoint) 	
															};
        }
#endregion

    }
}
