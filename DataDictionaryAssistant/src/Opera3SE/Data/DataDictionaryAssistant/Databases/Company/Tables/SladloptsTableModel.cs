/*
 * Describes the sladlopts table for a data dictionary: fixed metadata (module, caption, table
 * name, availability flags), a field list and the joins that link it to other tables. Joins are
 * added one at a time through AddJoin and stored in a single list. The parent and child join views
 * filter that list by which side of each join this instance occupies. Field definitions are built
 * on the first read of Fields and kept for later reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  /// <summary>
  /// sladlopts table object specification.
  /// </summary>
  public class SladloptsTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read, when InitialiseFieldList fills it; nothing else sets
    /// it.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;

    /// <summary>
    /// Holds every join added through AddJoin, whichever side this table is on, in the order added
    /// and with no check for duplicates.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal SladloptsTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Appends without checking whether this table is the parent or the child; the ParentJoins and
    /// ChildJoins views sort that out when they are read.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    #region IDataDictionaryTable Members

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    /// <summary>
    /// Returns the backing list itself, so the result reflects joins added after it was obtained.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get { return _joins; }
    }


    string IDataDictionaryTable.Module
    {
      get { return "Sales Ledger"; }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get { return "S"; }
    }

    string IDataDictionaryTable.Caption
    {
      get { return "Debt Mgmt. Options"; }
    }

    string IDataDictionaryTable.TableName
    {
      get { return "sladlopts"; }
    }

    bool IDataDictionaryTable.IsAvailableInXRL
    {
      get { return false; }
    }

    bool IDataDictionaryTable.IsAvailableInReportingServices
    {
      get { return false; }
    }

    /// <summary>
    /// On the first read the list is built, and each later read reuses it; AsReadOnly wraps the
    /// same list rather than copying it, so callers cannot add or remove fields through it.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        if (_fields == null)
          InitialiseFieldList();
        return _fields.AsReadOnly();
      }
    }

    /// <summary>
    /// Picks joins whose child side is this instance, so these link up to a parent table; a
    /// reference comparison is used, and ToList takes a snapshot so later AddJoin calls do not
    /// change an earlier result.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    /// <summary>
    /// Mirror of ParentJoins, keeping joins whose parent side is this instance; a join with this
    /// table on both sides would appear in both views.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    
    #endregion

    /// <summary>
    /// Replaces any existing list, so fields are listed in the order added; each trailing comment
    /// gives the stored column name, a type letter and, for numbers, a width.
    /// </summary>
    private void InitialiseFieldList()
    {
      _fields = new List<IDataDictionaryField>();

      _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date)); // datecreated	D
      _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date)); // datemodified	D
      _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoIncrement)); // id	I
      _fields.Add(new DataDictionaryAssistantField("so_adlactive", "Debt Managmnt active", "Debt Managmnt active", FieldDataTypes.Boolean)); // so_adlactive	L
      _fields.Add(new DataDictionaryAssistantField("so_adldirty", "RFU", "RFU", FieldDataTypes.Boolean)); // so_adldirty	L
      _fields.Add(new DataDictionaryAssistantField("so_dldays1", "Corr. days level 1", "Corr. days level 1", FieldDataTypes.Int)); // so_dldays1	N	8
      _fields.Add(new DataDictionaryAssistantField("so_dldays2", "Corr. days level 2", "Corr. days level 2", FieldDataTypes.Int)); // so_dldays2	N	8
      _fields.Add(new DataDictionaryAssistantField("so_dldays3", "Corr. days level 3", "Corr. days level 3", FieldDataTypes.Int)); // so_dldays3	N	8
      _fields.Add(new DataDictionaryAssistantField("so_dldays4", "Corr. days level 4", "Corr. days level 4", FieldDataTypes.Int)); // so_dldays4	N	8
      _fields.Add(new DataDictionaryAssistantField("so_dldays5", "Corr. days level 5", "Corr. days level 5", FieldDataTypes.Int)); // so_dldays5	N	8
      _fields.Add(new DataDictionaryAssistantField("so_dldays6", "Corr. days level 6", "Corr. days level 6", FieldDataTypes.Int)); // so_dldays6	N	8
      _fields.Add(new DataDictionaryAssistantField("so_dldays7", "Corr. days level 7", "Corr. days level 7", FieldDataTypes.Int)); // so_dldays7	N	8
      _fields.Add(new DataDictionaryAssistantField("so_dldays8", "Corr. days level 8", "Corr. days level 8", FieldDataTypes.Int)); // so_dldays8	N	8
      _fields.Add(new DataDictionaryAssistantField("so_dldays9", "Corr. days level 9", "Corr. days level 9", FieldDataTypes.Int)); // so_dldays9	N	8
      _fields.Add(new DataDictionaryAssistantField("so_emcovl", "Use E-mail cover 1 only", "Use E-mail cover 1 only", FieldDataTypes.Boolean)); // so_emcovl	L
      // so_frequency is built separately because it carries a shortlist of allowed codes, unlike
      // the plain fields around it.
      _fields.Add(Field_so_frequency());
      _fields.Add(new DataDictionaryAssistantField("so_genrlev", "Generation level indicator", "Generation level indicator", FieldDataTypes.Boolean)); // so_genrlev	L
      _fields.Add(new DataDictionaryAssistantField("so_levels", "Number of levels", "Number of levels", FieldDataTypes.Int)); // so_levels	N	8
      // The trailing comment records a width of 20 with 2 decimal places, matching the declared type
      // here, Decimal.
      _fields.Add(new DataDictionaryAssistantField("so_mindebt", "Minimum Debt", "Minimum Debt", FieldDataTypes.Decimal)); // so_mindebt	N	20,2
      _fields.Add(new DataDictionaryAssistantField("so_resetlev", "Reset level indctr", "Reset level indctr", FieldDataTypes.Boolean)); // so_resetlev	L
      _fields.Add(new DataDictionaryAssistantField("so_useadl", "Use Debt Management", "Use Debt Management", FieldDataTypes.Boolean)); // so_useadl	L
      _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Binary)); // state	X
    }

    /// <summary>
    /// Each shortlist entry takes a stored code followed by a name and two descriptions; for
    /// example "P" is stored for the by Period choice and "D" for by (defined) Days.
    /// </summary>
    private DataDictionaryAssistantField Field_so_frequency()
    {
      var sl = new DataDictionaryAssistantField("so_frequency", "Corresp. frequency", "Corresp. frequency", FieldDataTypes.Character);
      sl.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "ByDefinedDays", "by (defined) Days", "by (defined) Days"));
      sl.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "ByPeriod", "by Period", "by Period"));
      return sl;
    }
  }
}
