/*
 * Describes the ctitem table (caption "Stock Traceable Item", Stock Control module) as data
 * dictionary metadata, using the same pattern as the other table models. Fixed properties give its
 * name, module and flags. Fields builds and caches the column list on first access. Joins added
 * through AddJoin are shared by the Joins, ParentJoins and ChildJoins views, and the latter two
 * select joins by which end refers to this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class CtitemTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read. It is then created once and reused on every later
    /// read.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal CtitemTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Adds the join as given, with no duplicate check. Each join may end up in either ParentJoins
    /// or ChildJoins, depending on which end is this table.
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
        // Hands out the live backing list, so later AddJoin calls are visible through a previously
        // obtained reference.
        return _joins;
      }
    }

    string IDataDictionaryTable.Module
    {
      get
      {
        return "Stock Control";
      }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get
      {
        return "C";
      }
    }

    string IDataDictionaryTable.Caption
    {
      get
      {
        return "Stock Traceable Item";
      }
    }

    string IDataDictionaryTable.TableName
    {
      get
      {
        return "ctitem";
      }
    }

    bool IDataDictionaryTable.IsAvailableInXRL
    {
      get
      {
        return true;
      }
    }

    bool IDataDictionaryTable.IsAvailableInReportingServices
    {
      get
      {
        return true;
      }
    }


    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        if (_fields == null)
          InitialiseFieldList();

        // This is a read-only wrapper over the cached list, not a copy.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        // Compares references, so only joins whose child is this very instance are returned. A
        // fresh list is built on each call.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        // Selects joins whose parent end is this instance.
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }


    private void InitialiseFieldList()
    {
      // None of these fields has shortlist values, so each is a plain constructor call. The Add
      // order here becomes the order of Fields.
      _fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("cu_account", "Supplier Account", "Supplier Account", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cu_alliss", "Exhausted", "Exhausted", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("cu_bref", "Batch Number", "Batch Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cu_cgline", "Delivery Line", "Delivery Line", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("cu_chref", "GRN Reference", "GRN Reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cu_cnref", "Stock Reference", "Stock Reference", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("cu_sref", "Serial Number", "Serial Number", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.JSON));
		}

	}
}
