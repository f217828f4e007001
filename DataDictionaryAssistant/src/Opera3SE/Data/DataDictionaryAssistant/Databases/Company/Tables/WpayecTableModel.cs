/*
 * Describes the Payroll table "wpayec" to the data dictionary. The owning database is fixed at
 * construction, joins are appended by internal callers through AddJoin, and the seven field
 * descriptions are created lazily the first time Fields is read. Every property except Fields is
 * implemented explicitly, so callers must go through IDataDictionaryTable to see it. The table is
 * marked unavailable to both XRL and Reporting Services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WpayecTableModel : IDataDictionaryTable
    {
#region Fields

        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and holds every join given to AddJoin, whichever side this table is on; the
        /// ParentJoins and ChildJoins views filter it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

#endregion

#region Constructors

        internal WpayecTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

#endregion

#region Methods

        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Appends as given, with no check for null or for a join already present.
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
            // This is the underlying list rather than a copy, so later AddJoin calls show through
            // it.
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
            get { return "wpayec"; }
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
                // Only the first read builds the list. Every later read returns a new read-only
                // wrapper over the same entries.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Keeps the joins whose parent end is this instance. The filtered list is a copy taken
            // at the time of the call.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
#endregion

#region Private Methods
        private void InitialiseFieldList()
        {

            // The seven entries keep this order in Fields: the DateTime stamps, id, state, and
            // then the floating-point we_ columns.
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
