/*
 * Describes the ctakepr table (caption "Stock Take Profile", Stock Control module) as metadata for
 * the data dictionary. Module, caption, name and availability flags are fixed constants. The field
 * list is built lazily on the first read of Fields. Joins are supplied from outside through
 * AddJoin and kept in a single list. ParentJoins and ChildJoins filter that list by which end of
 * each join refers to this instance.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class CtakeprTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read. InitialiseFieldList then fills it once, and every
    /// later read reuses the same list.
    /// </summary>
    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal CtakeprTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// Appends without a duplicate check, so a join added twice appears twice in Joins and in the
    /// parent/child views. Being internal, only code in this assembly can wire joins in.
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

    /// <summary>
    /// Returns the backing list itself, so joins added later through AddJoin also show up in a
    /// collection obtained earlier.
    /// </summary>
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
        return "Stock Take Profile";
      }
    }

    string IDataDictionaryTable.TableName
    {
      get
      {
        return "ctakepr";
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

        // AsReadOnly wraps the cached list rather than copying it, so callers cannot add or remove
        // fields.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        // Uses reference comparison, so a join counts here when this exact instance is its child
        // end. A new list is built on every read, so the result is a snapshot.
        return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        // Mirrors ParentJoins: it keeps the joins whose parent end is this instance.
        return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
      }
    }


    private void InitialiseFieldList()
    {
      // The order of the Add calls below sets the order in which Fields lists them.
      _fields = new List<IDataDictionaryField>();

			_fields.Add(new DataDictionaryAssistantField("ctk_code", "Code", "Code", FieldDataTypes.String));
			// ctk_cost is built by a helper because, unlike the other fields, it carries shortlist
			// values.
			_fields.Add(Field_ctk_cost());
			_fields.Add(new DataDictionaryAssistantField("ctk_desc", "Description", "Description", FieldDataTypes.String));
			_fields.Add(new DataDictionaryAssistantField("ctk_ignore", "Do Not Count", "Do Not Count", FieldDataTypes.Boolean));
			_fields.Add(new DataDictionaryAssistantField("ctk_interv", "Interval", "Interval", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("ctk_sheets", "Required Worksheets", "Required Worksheets", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("ctk_tolpc", "Tolerance Percentage", "Tolerance Percentage", FieldDataTypes.Integer));
			_fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
			_fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Guid));
			_fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.JSON));
		}

    /// <summary>
    /// Builds the integer Cost Basis field with two shortlist entries. Their keys are the strings
    /// "1" and "2", even though the field's type is Integer.
    /// </summary>
    private DataDictionaryAssistantField Field_ctk_cost()
    {
      DataDictionaryAssistantField retVal = new DataDictionaryAssistantField("ctk_cost", "Cost Basis", "Cost Basis", FieldDataTypes.Integer);
      retVal.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("1", "StdAvg", "Std/Avg", "Std/Avg"));
      retVal.AddShortlistValue(new Core.DataDictionaryAssistentFieldShortlistValue("2", "Last", "LAST", "LAST"));


      return retVal;
    }

	}
}
