/*
 * Describes the Payroll table "wpaye" to the data dictionary. The parent database comes in through
 * the constructor, internal code appends joins with AddJoin, and the seven field descriptions are
 * built once, on the first read of Fields. Every property except Fields is an explicit
 * IDataDictionaryTable implementation, so it can be reached only through that interface. Both XRL
 * and Reporting Services are reported as unavailable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WpayeTableModel : IDataDictionaryTable
    {
#region Fields

        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Grows only through AddJoin and can hold joins in either direction; ParentJoins and
        /// ChildJoins split it by which end of each join is this instance.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

#endregion

#region Constructors

        internal WpayeTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

#endregion

#region Methods

        internal void AddJoin(IDataDictionaryJoin join)
        {
            // There is no duplicate or null check, so a join added twice is listed twice.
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
            // Returns the live list, so joins added later also appear through a reference taken
            // earlier.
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
            get { return "wpaye"; }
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
                // The list is built on the first read and then reused; each call wraps that same
                // list in a new read-only view.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Keeps the joins in which this table is the child. The result is a copy, so it does
            // not reflect joins added afterwards.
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

            // Fields reports the entries in this order: two DateTime stamps, id, state, then the
            // three floating-point we_ columns.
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
