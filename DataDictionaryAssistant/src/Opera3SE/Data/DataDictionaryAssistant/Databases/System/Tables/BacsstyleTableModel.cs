/*
 * Describes the System module's bacsstyle table to the data dictionary assistant through
 * IDataDictionaryTable, reporting its name, caption, availability flags, columns and joins. The
 * owning database is fixed when the model is constructed, and joins are pushed in afterwards
 * through AddJoin. The parent and child join views are filtered from that one shared list each
 * time they are read, so they reflect every join added so far. The column list is built lazily on
 * the first read of Fields and then reused, so its content never changes after that.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{   
    public class BacsstyleTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; InitialiseFieldList then fills it once, and every later
        /// read wraps this same list.
        /// </summary>
        List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, in the order they arrived. ParentJoins and
        /// ChildJoins are both filtered from this list, so a join whose parent and child are both
        /// this table appears in each.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only this assembly can create the model. The database reference is stored
        /// without a null check and handed back unchanged by Database.
        /// </summary>
        internal BacsstyleTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// There is no duplicate check, so adding the same join twice makes it appear twice in
        /// Joins and in whichever filtered view it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Implemented explicitly, like the other metadata members here, so it is reachable only
        /// through an IDataDictionaryTable reference, while Fields is public on the class itself.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the backing list itself rather than a copy, so joins added later also show
            // up through a reference obtained earlier.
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
            get { return "BACS Styles"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "bacsstyle"; }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Only the first access builds the columns; after that the null check fails and
                // the existing list is reused.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the list, so callers cannot add or remove columns. Each read
                // returns a new wrapper over the same underlying list.
                return _fields.AsReadOnly(); 
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins in which this table is the child, that is, the links up to its
                // parent tables. Matching is by object identity, so only joins built with this
                // exact instance count. ToList copies the result, so the returned collection does
                // not change when more joins are added later.
                return
                    _joins
                        .Where(j => ReferenceEquals(j.ChildTable, this))
                        .ToList()
                        .AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: keeps the joins whose parent is this instance, that is,
                // the links down to child tables, and again returns a snapshot copy.
                return
                    _joins
                        .Where(j => ReferenceEquals(j.ParentTable, this))
                        .ToList()
                        .AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // The columns are added in alphabetical order of name, and the list keeps the order of
            // these Add calls. Each entry passes the column name, the same descriptive text twice,
            // and a data type.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("authid", 
                                                          "Authorisation ID required", 
                                                          "Authorisation ID required", 
                                                          FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("bodyformid", 
                                                          "BACS Body Format ID", 
                                                          "BACS Body Format ID", 
                                                          FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("currencypr", 
                                                          "Currency Prompt Required", 
                                                          "Currency Prompt Required", 
                                                          FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("datecreated", 
                                                          "Date created", 
                                                          "Date created", 
                                                          FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", 
                                                          "Date modified", 
                                                          "Date modified", 
                                                          FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("footformid", 
                                                          "BACS Footer Format ID", 
                                                          "BACS Footer Format ID", 
                                                          FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("hdrformid", 
                                                          "BACS Header Format ID", 
                                                          "BACS Header Format ID", 
                                                          FieldDataTypes.Numeric));
            // id is the only AutoSequence column among these fifteen.
            _fields.Add(new DataDictionaryAssistantField("id", 
                                                          "Unique ID", 
                                                          "Unique ID", 
                                                          FieldDataTypes.AutoSequence));
            _fields.Add(new DataDictionaryAssistantField("replacechr", 
                                                          "Replacement Characters", 
                                                          "Replacement Characters", 
                                                          FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("state", 
                                                          "State", 
                                                          "State", 
                                                          FieldDataTypes.Blob));
            _fields.Add(new DataDictionaryAssistantField("styleid", 
                                                          "BACS Style ID", 
                                                          "BACS Style ID", 
                                                          FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("validchr", 
                                                          "Valid Character Set", 
                                                          "Valid Character Set", 
                                                          FieldDataTypes.Character));
            _fields.Add(new DataDictionaryAssistantField("valuedate", 
                                                          "Value Date required", 
                                                          "Value Date required", 
                                                          FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("volid", 
                                                          "Volume ID required", 
                                                          "Volume ID required", 
                                                          FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("volno", 
                                                          "Volume Number required", 
                                                          "Volume Number required", 
                                                          FieldDataTypes.Logical)); 
        } 
    } 
} 
