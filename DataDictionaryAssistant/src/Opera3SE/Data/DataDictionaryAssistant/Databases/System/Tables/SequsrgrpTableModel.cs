/*
 * Describes the sequsrgrp table to the data dictionary. It supplies fixed module, short code,
 * caption and table-name strings, and reports the table as unavailable in XRL and Reporting
 * Services. Its seven fields are built on first use. Joins are handed in from outside through
 * AddJoin and kept in one list. That list is then split by which side of a join this table sits
 * on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
  public class SequsrgrpTableModel : IDataDictionaryTable
  {
    #region Members

    private List<IDataDictionaryField> _fields;
    private IDataDictionaryDatabase _database = null;
    /// <summary>
    /// Filled only through AddJoin; it holds joins on either side of this table, which ParentJoins
    /// and ChildJoins then filter.
    /// </summary>
    private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

    #endregion
    #region Constructor

    internal SequsrgrpTableModel(IDataDictionaryDatabase parentDatabase)
    {
      _database = parentDatabase;
    }

    #endregion

    /// <summary>
    /// Nothing checks for duplicates, so a join added twice appears twice in Joins and in whichever
    /// filtered view matches.
    /// </summary>
    internal void AddJoin(IDataDictionaryJoin join)
    {
      _joins.Add(join);
    }

    #region IDataDictionaryTable Implementation

    IDataDictionaryDatabase IDataDictionaryTable.Database
    {
      get { return _database; }
    }

    /// <summary>
    /// Hands out the list itself, so joins added later are visible to earlier readers.
    /// </summary>
    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
    {
      get { return _joins; }
    }

    string IDataDictionaryTable.Module
    {
      get { return "System"; }
    }

    string IDataDictionaryTable.ModuleShortCode
    {
      get { return "Y"; }
    }

    string IDataDictionaryTable.Caption
    {
      get { return "Notification User"; }
    }

    string IDataDictionaryTable.TableName
    {
      get { return "sequsrgrp"; }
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
    /// The first read builds the field list; later reads wrap that same list in a new read-only
    /// view.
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

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
    {
      // Matches by reference against this instance and copies the result, so each call returns a
      // separate snapshot.
      get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
    }

    IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
    {
      get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
    }

    #endregion

    #region Initialisation

    private void InitialiseFieldList()
    {
      // Each entry gives a column name, two display texts and a data type, in the order Fields
      // returns them.
      _fields = new List<IDataDictionaryField>();
      _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
      _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
      _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Currency));
      _fields.Add(new DataDictionaryAssistantField("ug_grpid", "Group Code", "Group Code", FieldDataTypes.Char));
      _fields.Add(new DataDictionaryAssistantField("ug_sysid", "Group System", "Group System", FieldDataTypes.Char));
      _fields.Add(new DataDictionaryAssistantField("ug_user", "User Code", "User Code", FieldDataTypes.Char));
    }

    #endregion
  }
}
