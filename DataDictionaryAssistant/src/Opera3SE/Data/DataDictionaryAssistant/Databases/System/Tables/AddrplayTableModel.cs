/*
 * Describes the "addrplay" table to the data dictionary with fixed metadata: its caption and table
 * name, empty module codes, and false for both availability flags. Its field list is built on
 * first read of Fields, and its joins are registered one at a time through AddJoin. ParentJoins
 * and ChildJoins answer by filtering that single join list according to which side of each join
 * holds this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
  public class AddrplayTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read, then holds the 20 field definitions in the order
    /// InitialiseFieldList adds them.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds every join this table takes part in, on either side; ParentJoins and ChildJoins filter
    /// it by reference against this instance.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal AddrplayTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Appends with no duplicate check, so a join added twice is reported twice by Joins and by the
    /// filtered lists.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get
      {
        return _database;
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get
      {
        return _joins;
      }
    }

    string IDataDictionaryTable.Module
    {
      get
      {
        return "";
      }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get
      {
        return "";
      }
    }

    string IDataDictionaryTable.Caption
    {
      get
      {
        return "Report layout update";
      }
    }

    string IDataDictionaryTable.TableName
    {
      get
      {
        return "addrplay";
      }
    }

    bool IDataDictionaryTable.IsAvailableInXRL
    {
      get
      {
        return false;
      }
    }

    bool IDataDictionaryTable.IsAvailableInReportingServices
    {
      get
      {
        return false;
      }
    }

    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        // The list is created only on the first read; later reads wrap the same list.
        if (_fields == null)
          InitialiseFieldList();
        // AsReadOnly wraps the list instead of copying it, so callers cannot add or remove fields
        // through the result.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        // A join whose child side is this table names one of its parents. On interface types ==
        // compares references, so only joins built with this exact instance match. ToList takes a
        // snapshot, so a later AddJoin does not change a collection already returned.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        // This mirrors ParentJoins: a join whose parent side is this instance leads to a child
        // table, and the result is again a snapshot.
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    private void InitialiseFieldList()
    {
      // Fields reports entries in this Add order. Each entry pairs a lower-case name with two
      // display texts, identical in every entry here, and a FieldDataTypes value.
      _fields = new List<IDataDictionaryField>();
      _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("do_default", "Do_default", "Do_default", FieldDataTypes.Boolean));
      _fields.Add(new DataDictionaryAssistantField("do_docid", "Do_docid", "Do_docid", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("do_maildef", "Do_maildef", "Do_maildef", FieldDataTypes.Boolean));
      _fields.Add(new DataDictionaryAssistantField("do_margin", "Do_margin", "Do_margin", FieldDataTypes.Float));
      _fields.Add(new DataDictionaryAssistantField("do_ncopies", "Do_ncopies", "Do_ncopies", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("do_plength", "Do_plength", "Do_plength", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("do_prname", "Do_prname", "Do_prname", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("do_psize", "Do_psize", "Do_psize", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("do_pwidth", "Do_pwidth", "Do_pwidth", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("do_repdesc", "Do_repdesc", "Do_repdesc", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("do_repfunc", "Do_repfunc", "Do_repfunc", FieldDataTypes.Memo));
      _fields.Add(new DataDictionaryAssistantField("do_reptid", "Do_reptid", "Do_reptid", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("do_update", "Do_update", "Do_update", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField("do_yres", "Do_yres", "Do_yres", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("sq_date", "Sq_date", "Sq_date", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("sq_time", "Sq_time", "Sq_time", FieldDataTypes.Time));
      _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Character));
    }
  }
}
