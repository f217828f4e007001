/*
 * Describes the "addservice" table to the data dictionary, following the same pattern as the other
 * table models. Its six field definitions are built on the first read of Fields, and its joins
 * come in through AddJoin. ParentJoins and ChildJoins filter those joins by which side refers to
 * this instance.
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
  public class AddserviceTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read, then holds the six field definitions.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal AddserviceTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// No duplicate check is made, so repeated joins show up more than once in every join view.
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
        return "PWX Service updates";
      }
    }

    string IDataDictionaryTable.TableName
    {
      get
      {
        return "addservice";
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
        // The list is created on the first read and reused after that; the result wraps it without
        // copying.
        if (_fields == null)
          InitialiseFieldList();
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        // Matching is by reference on the child side, and ToList fixes the result at the moment of
        // the call.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        // Joins where this instance is the parent side are selected by the same reference test,
        // returned as a fresh list.
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }

    private void InitialiseFieldList()
    {
      // Entries appear in Fields in this Add order.
      _fields = new List<IDataDictionaryField>();
      _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Character));
      _fields.Add(new DataDictionaryAssistantField("sv_mand", "Sv_mand", "Sv_mand", FieldDataTypes.Boolean));
      _fields.Add(new DataDictionaryAssistantField("sv_service", "Sv_service", "Sv_service", FieldDataTypes.String));
    }
  }
}
