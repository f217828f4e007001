/*
 * Describes the Job Costing table "jctype" to the data dictionary: fixed names and flags, a field
 * list built on first use, and joins supplied through AddJoin. ParentJoins and ChildJoins both
 * filter the one join list by which side of each join is this table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
  public class JctypeTableModel : IDataDictionaryTable
  {
    /// <summary>
    /// Stays null until Fields is first read, then is built once and kept.
    /// </summary>
    List<IDataDictionaryField> _fields;
    IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Holds joins on either side of this table.
    /// </summary>
    List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    internal JctypeTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    /// <summary>
    /// No duplicate check: a join added twice appears twice in Joins and in the filtered lists.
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
        // Returns the live list, so joins added later still show up here.
        return _joins;
      }
    }

    string IDataDictionaryTable.Module
    {
      get
      {
        return @"Job Costing";
      }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get
      {
        return @"J";
      }
    }

    string IDataDictionaryTable.Caption
    {
      get
      {
        return @"Costing Types";
      }
    }

    string IDataDictionaryTable.TableName
    {
      get
      {
        return @"jctype";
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

    /// <summary>
    /// Public as well as part of the interface, so it can be read on the class directly.
    /// </summary>
    public IReadOnlyCollection<IDataDictionaryField> Fields
    {
      get
      {
        if (_fields == null)
          InitialiseFieldList();

        // AsReadOnly wraps the stored list without copying it, and a new wrapper is made on each
        // read.
        return _fields.AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      get
      {
        // Compares by reference, so a join whose parent and child are both this table appears in
        // ParentJoins and in ChildJoins.
        return (from j in _joins
                where j.ChildTable == this
                select j).ToList().AsReadOnly();
      }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get
      {
        return (from j in _joins
                where j.ParentTable == this
                select j).ToList().AsReadOnly();
      }
    }
    
    void InitialiseFieldList()
    {
      // The order of these Add calls is the order Fields returns.
      _fields = new List<IDataDictionaryField>();

      _fields.Add(new DataDictionaryAssistantField(@"datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField(@"datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
      _fields.Add(new DataDictionaryAssistantField(@"id", @"Id", @"Id", FieldDataTypes.AutoIncrement));
      _fields.Add(new DataDictionaryAssistantField(@"je_csttype", @"Cost Type", @"Cost Type", FieldDataTypes.Decimal));
      _fields.Add(new DataDictionaryAssistantField(@"je_desc", @"Description", @"Description", FieldDataTypes.String));
      _fields.Add(new DataDictionaryAssistantField(@"state", @"State", @"State", FieldDataTypes.Binary));
    }
  }
}
