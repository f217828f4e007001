/*
 * Describes the wview table of the Payroll module as a data dictionary entry, reported as
 * unavailable in XRL and Reporting Services. It holds fixed metadata such as caption and table
 * name, builds its column list on first read, and takes joins through AddJoin from inside the
 * assembly. ParentJoins and ChildJoins are both worked out from one shared join list, according to
 * which side of each join refers to this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class WviewTableModel : IDataDictionaryTable
  {
    List<IDataDictionaryField> _fields;
    IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join added for this table, on either side; ParentJoins and ChildJoins are
        /// worked out from it on each read.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Stores the parent database as given, with no null check, and the Database property
        /// returns it unchanged.
        /// </summary>
        internal WviewTableModel(IDataDictionaryDatabase parentDatabase) => _database = parentDatabase;

        internal void AddJoin(IDataDictionaryJoin join) => _joins.Add(join);

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;
        /// <summary>
        /// Returns the live list rather than a copy, so a reference handed out earlier also shows
        /// joins added later.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        string IDataDictionaryTable.Module => "Payroll";
        string IDataDictionaryTable.ModuleShortCode => @"W";
        string IDataDictionaryTable.Caption => @"Payroll Views";
        string IDataDictionaryTable.TableName => @"wview";

        bool IDataDictionaryTable.IsAvailableInXRL => false;
        bool IDataDictionaryTable.IsAvailableInReportingServices => false;

        public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
          // The column list is built only on first access; later reads reuse the same list.
          if (_fields == null)
          {
              this.InitialiseFieldList();
          }

          return _fields.AsReadOnly();
      }
    }

    /// <summary>
    /// Matches by reference, so a join counts here only when its ChildTable is this very instance.
    /// A join whose two ends are both this table appears in ParentJoins and ChildJoins alike. Each
    /// read builds a new snapshot list.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

    private void InitialiseFieldList()
    {
      // Columns are added in alphabetical order of column name, and each uses the same text for
      // its display label and its description.
      _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Index));
            _fields.Add(new DataDictionaryAssistantField(@"wv_code", @"View Code", @"View Code", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(@"wv_default", @"Default View", @"Default View", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField(@"wv_lvl1", @"Level 1 View", @"Level 1 View", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(@"wv_lvl2", @"Level 2 View", @"Level 2 View", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(@"wv_lvl3", @"Level 3 View", @"Level 3 View", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(@"wv_lvl4", @"Level 4 View", @"Level 4 View", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(@"wv_lvl5", @"Level 5 View", @"Level 5 View", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(@"wv_lvl6", @"Level 6 View", @"Level 6 View", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(@"wv_name", @"View Name", @"View Name", FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField(@"wv_sysview", @"System View", @"System View", FieldDataTypes.Logical));
        }
  }
}
