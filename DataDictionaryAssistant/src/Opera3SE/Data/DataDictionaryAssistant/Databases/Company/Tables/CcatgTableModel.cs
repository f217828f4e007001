/*
 * Describes the "ccatg" categories table of the Stock Control module for the data dictionary,
 * using fixed metadata strings and flags. Its field list is built lazily on first read of Fields.
 * Joins are registered through AddJoin after construction, and ParentJoins and ChildJoins filter
 * that one list by which end of each join is this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class CcatgTableModel : IDataDictionaryTable
  {
    #region Constructors

    /// <summary>
    /// Only the parent database is set here; joins start empty and fields stay unbuilt until first
    /// requested.
    /// </summary>
    internal CcatgTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    #endregion

    #region Private Fields

    private List<IDataDictionaryField> _fields;

    #endregion

    #region Private Fields

    private IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins in either direction, so one list serves both the parent and child views below.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    #endregion

    #region Internal Methods

    /// <summary>
    /// Nothing rejects duplicates, so adding the same join twice makes it appear twice in Joins and
    /// in the filtered views.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    #endregion

    #region Public Properties

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get { return _joins; }
    }

    String IDataDictionaryTable.Module
    {
      get { return "Stock Control"; }
    }

    String IDataDictionaryTable.ModuleShortCode
    {
      get { return "C"; }
    }

    String IDataDictionaryTable.Caption
    {
      get { return "Categories"; }
    }

    String IDataDictionaryTable.TableName
    {
      get { return "ccatg"; }
    }

    Boolean IDataDictionaryTable.IsAvailableInXRL
    {
      get { return true; }
    }

    Boolean IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return true; }
    }

    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        // The list is created once and reused, so every later read sees the same field instances.
        if (_fields == null) InitialiseFieldList();
        // Wrapping in a read-only view stops callers adding or removing fields through this
        // property.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      // Compares by reference: a join naming this table as its child leads to a parent table, and
      // a join with this table at both ends is listed by both properties.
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
      // The add order below, sorted by column name, is the order callers see in Fields.
      _fields = new List<IDataDictionaryField>();
      _fields.Add(new DataDictionaryAssistantField("cg_bomwia", "BOM WIP A/C", "BOM WIP A/C", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_bomwima", "BOM WIP Move A/C", "BOM WIP Move A/C", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_code", "Category Code", "Category Code", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_desc", "Category Description", "Category Description", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_estore", "Allow Gateway", "Allow Gateway", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_stgdia", "Goods In A/C", "Goods In A/C", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_stgdoa", "Goods Out A/C", "Goods Out A/C", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_stocka", "Stock A/C", "Stock A/C", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_sttrin", "Transfers In", "Transfers In", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("cg_sttrout", "Transfers Out", "Transfers Out", FieldDataTypes.Text));
      _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrementingInteger));
      _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
    }

    #endregion
  }
}
