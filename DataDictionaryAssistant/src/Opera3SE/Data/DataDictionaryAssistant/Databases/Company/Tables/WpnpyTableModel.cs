/*
 * Describes the Payroll table "wpnpy" to the data dictionary with a fixed name, caption, module
 * and availability flags. Its owner registers joins through AddJoin, and the table exposes them
 * split into parent and child views by checking which end of each join is this instance. The field
 * list is built on the first read of Fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class WpnpyTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins where this table is either end; ParentJoins and ChildJoins filter it.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal WpnpyTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// No duplicate check, so adding the same join twice lists it twice.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
    string IDataDictionaryTable.Module { get { return "Payroll"; } }
    string IDataDictionaryTable.ModuleShortCode { get { return "W"; } }
    string IDataDictionaryTable.Caption { get { return "Pay. Pen. Sch. Paymt"; } }
    string IDataDictionaryTable.TableName { get { return "wpnpy"; } }
    bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
    bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }

    public IReadOnlyCollection<IDataDictionaryField> Fields 
    {
      get
      {
        // Builds the list once; later reads reuse it.
        if (_fields == null) InitialiseFieldList();
        // Callers get a read-only wrapper and cannot add or remove fields.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      // A join whose child is this table leads to a parent table. The comparison is by reference,
      // and each read builds a new list.
      get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
    }

    /// <summary>
    /// Adds seven fields in a fixed order, which is the order Fields returns.
    /// </summary>
    private void InitialiseFieldList()
    {
      _fields = new List<IDataDictionaryField>();
      _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.BinaryData));
      _fields.Add(new DataDictionaryAssistantField("wpn_code", "Pension Scheme Code", "Pension Scheme Code", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("wpn_comment", "Comment", "Comment", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("wpn_paycde", "Payment Prof Code", "Payment Prof Code", FieldDataTypes.Text));
    }
  }
}
