/*
 * Describes the hwkpat table to the data dictionary through IDataDictionaryTable. It reports a
 * fixed module, caption and table name, a list of 15 column definitions built lazily, and the
 * joins handed to it after construction. Code in the same assembly creates it with its parent
 * database and can then register joins through AddJoin. Joins, ParentJoins and ChildJoins all read
 * that one join list, and the last two split it by whether this instance is the join's child or
 * parent table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HwkpatTableModel : IDataDictionaryTable
    {
        

        /// <summary>
        /// Null until Fields is first read. InitialiseFieldList then fills it once, and every later
        /// read reuses that same list.
        /// </summary>
        private List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Starts empty and grows only through AddJoin. It holds joins in both directions, and
        /// ParentJoins and ChildJoins tell them apart by comparing each join's tables with this
        /// instance.
        /// </summary>
        private List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        /// <summary>
        /// Keeps the parent database exactly as given, with no null check, so Database returns this
        /// same reference, null included.
        /// </summary>
        internal HwkpatTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            

            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates, so a join added twice is reported twice. The
        /// join must not be null, because ParentJoins and ChildJoins read ChildTable and
        /// ParentTable from every entry.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members

        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so joins added later also show up through a
        /// collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get { return "Personnel"; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
        {
            get { return "H" ; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            get { return "Pattern Headers" ; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return "hwkpat" ; }
        }

        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true ; }
        }

        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true ; }
        }

        public IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get {
                // The first read builds the list. Each read then returns a new read-only wrapper
                // over that same list, so callers cannot add or remove fields through it.
                if (_fields == null) InitialiseFieldList();
                    return _fields.AsReadOnly() ;
                }
        }

        /// <summary>
        /// Keeps the joins whose child table is this instance, compared by reference. ToList takes
        /// a snapshot, so a join added afterwards is missing from a collection already returned.
        /// </summary>
        IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Same as ParentJoins, but keeps the joins where this instance is the parent table, again
        /// as a snapshot.
        /// </summary>
        IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>() ;
            // Entries are added in alphabetical order of column name, and Fields exposes them in
            // that order. Each entry takes the column name, two text values that are identical for
            // every field here, and a data type.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated","Date created","Date created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified","Date modified","Date modified", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hc_code","Pattern Code","Pattern Code", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hc_desc","Pattern Description","Pattern Description", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hc_igbnk","Ignore Bank Holidays Flag","Ignore Bank Holidays Flag", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Logical)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hc_memo","Extended Description","Extended Description", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hc_sdate","Start Date","Start Date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("id","Unique ID","Unique ID", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate","Amendment Date","Amendment Date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            // Amendment and creation times are typed String, while their matching dates use Date.
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime","Amendment Time","Amendment Time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser","Amendment User","Amendment User", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate","Creation Date","Creation Date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime","Creation Time","Creation Time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser","Creation User","Creation User", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("state","State","State", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Auto)); ; 
            }
        #endregion
    }
}
