/*
 * Describes the table "cdisc" to the data dictionary through IDataDictionaryTable: fixed metadata
 * such as module, caption and table name, a field list, and the joins that touch the table. The
 * field list is built on the first read of Fields and cached. Joins are not created here; other
 * code in the assembly registers them with AddJoin. ParentJoins and ChildJoins then split that one
 * list by whether this instance is the join's child or parent table.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class CdiscTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the list built by InitialiseFieldList
        /// for the life of the object.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Always overwritten by the constructor, so the null initializer has no lasting effect.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Internal, so only code in the same assembly can create the table. The parent database is
        /// stored as given, with no null check.
        /// </summary>
        internal CdiscTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// AddJoin appends without checking for duplicates, so a join added twice is reported twice
        /// by Joins, ParentJoins and ChildJoins.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        /// <summary>
        /// Explicit interface members like this one can only be reached through an
        /// IDataDictionaryTable reference, unlike the public Fields property.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the list itself rather than a copy, so joins added later through AddJoin
            // show up in a reference obtained earlier.
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            // The metadata values below are constants and do not depend on the parent database.
            get { return "Stock Control"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "C"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return "Disc. Matrix"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return "cdisc"; }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the list, and every later read reuses it.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the cached list, so callers cannot add to or remove from it
                // through this property.
                return _fields.AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Compares by reference, so only joins whose ChildTable is this exact instance
                // count. Example: for join A (parent X, child this) and join B (parent this, child
                // Y), ParentJoins gives [A]. ToList takes a snapshot, so later AddJoin calls are
                // not reflected in it.
                return _joins.Where(j => System.Object.ReferenceEquals(j.ChildTable, this)).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The mirror of ParentJoins: from the example above it gives [B]. A join where
                // this instance is neither parent nor child appears in Joins but in neither of
                // these two lists.
                return _joins.Where(j => System.Object.ReferenceEquals(j.ParentTable, this)).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Fields exposes the fields in the order they are added here. Names follow ordinal string
        /// order, so sd_qdis10 comes right after sd_qdis1. Each call passes the field name, then
        /// two text arguments that are identical on every line here, then the data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // id is the only field typed Unsigned32bitSigned.
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Unsigned32bitSigned));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_cdis1", "Qty Brk 1 Disc %", "Qty Brk 1 Disc %", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_cdis2", "Qty Brk 2 Disc %", "Qty Brk 2 Disc %", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_cdis3", "Qty Brk 3 Disc %", "Qty Brk 3 Disc %", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_code", "Discount Code", "Discount Code", FieldDataTypes.VarCharacter));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_desc", "Description", "Description", FieldDataTypes.VarCharacter));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_disc", "Discount", "Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_lupdate", "Last Updated Date", "Last Updated Date", FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_luptime", "Last Updated Time", "Last Updated Time", FieldDataTypes.VarCharacter));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis1", "Qty Brk 1 Discount", "Qty Brk 1 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis10", "Qty Brk 10 Discount", "Qty Brk 10 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis2", "Qty Brk 2 Discount", "Qty Brk 2 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis3", "Qty Brk 3 Discount", "Qty Brk 3 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis4", "Qty Brk 4 Discount", "Qty Brk 4 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis5", "Qty Brk 5 Discount", "Qty Brk 5 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis6", "Qty Brk 6 Discount", "Qty Brk 6 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis7", "Qty Brk 7 Discount", "Qty Brk 7 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis8", "Qty Brk 8 Discount", "Qty Brk 8 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_qdis9", "Qty Brk 9 Discount", "Qty Brk 9 Discount", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan1", "Qty Brk 1", "Qty Brk 1", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan10", "Qty Brk 10", "Qty Brk 10", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan2", "Qty Brk 2", "Qty Brk 2", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan3", "Qty Brk 3", "Qty Brk 3", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan4", "Qty Brk 4", "Qty Brk 4", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan5", "Qty Brk 5", "Qty Brk 5", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan6", "Qty Brk 6", "Qty Brk 6", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan7", "Qty Brk 7", "Qty Brk 7", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan8", "Qty Brk 8", "Qty Brk 8", FieldDataTypes.Float32BitDigits20Decimals2));
            _fields.Add(new Core.DataDictionaryAssistantField("sd_quan9", "Qty Brk 9", "Qty Brk 9", FieldDataTypes.Float32BitDigits20Decimals2));
            // state is the only field typed IntegerBitBoolean.
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.IntegerBitBoolean));
        }
    }
}
