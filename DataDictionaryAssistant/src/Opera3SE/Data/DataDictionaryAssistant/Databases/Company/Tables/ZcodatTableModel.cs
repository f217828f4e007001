/*
 * Describes the zcodat company-controls table of the System module for the data dictionary, marked
 * as available in XRL and Reporting Services. It follows the same pattern as the Payroll views
 * model: constant metadata, a column list created on the first read of Fields, and a join list
 * filled through AddJoin and filtered by side on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class ZcodatTableModel : IDataDictionaryTable
  {
    List<IDataDictionaryField> _fields;
    IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Takes the owning database; the join list starts empty and grows only through AddJoin.
        /// </summary>
        internal ZcodatTableModel(IDataDictionaryDatabase parentDatabase) => _database = parentDatabase;

        internal void AddJoin(IDataDictionaryJoin join) => _joins.Add(join);

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "System";
        string IDataDictionaryTable.ModuleShortCode => @"Y";
        string IDataDictionaryTable.Caption => @"Company Controls";
        string IDataDictionaryTable.TableName => @"zcodat";

        bool IDataDictionaryTable.IsAvailableInXRL => true;
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
          if (_fields == null)
          {
              this.InitialiseFieldList();
          }

          // AsReadOnly wraps the cached list rather than copying it, so callers cannot add columns
          // through the returned collection.
          return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        /// <summary>
        /// Keeps the joins whose ParentTable is this instance. The filter runs again on every read,
        /// so it includes any joins added since the last call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

    private void InitialiseFieldList()
    {
      _fields = new List<IDataDictionaryField>();

            // The four co_ date columns come before the audit columns datecreated, datemodified,
            // id and state, in keeping with the alphabetical column-name order used throughout the
            // list.
            _fields.Add(new DataDictionaryAssistantField(@"co_lastesl", @"Last ESL Date", @"Last ESL Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(@"co_lastssd", @"Last SD Date", @"Last SD Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(@"co_lastvrn", @"Last Tax Return Date", @"Last Tax Return Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(@"co_lstesl2", @"Submit date for Services ESL", @"Submit date for Services ESL", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Index));
        }
  }
}
