/*
 * Describes the frwcntry table, captioned Countries, to the data dictionary assistant through
 * IDataDictionaryTable. It has the same structure as the bacsstyle model: a database fixed at
 * construction, a join list filled through AddJoin, and parent and child join views filtered from
 * that list on every read. Its seven columns are built lazily on the first read of Fields and
 * reused afterwards, and both availability flags are false.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{   
    public class FrwcntryTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the seven columns for the life of the
        /// object.
        /// </summary>
        List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Shared source for Joins, ParentJoins and ChildJoins. Entries are kept in the order
        /// AddJoin received them, with duplicates included.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal constructor; the parent database is kept as given and is not checked for null.
        /// </summary>
        internal FrwcntryTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Exposes the live backing list, not a copy, so later AddJoin calls are visible
            // through it.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return ""; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return ""; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Countries"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "frwcntry"; }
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
                // The first read builds the list; later reads skip straight to wrapping it.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly(); 
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps only the joins whose ChildTable is this very instance, copied into a new
                // list so later AddJoin calls do not alter a collection already handed out.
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
                // Counterpart filter on ParentTable; a join with this table at both ends would be
                // returned here and by ParentJoins.
                return
                    _joins
                        .Where(j => ReferenceEquals(j.ParentTable, this))
                        .ToList()
                        .AsReadOnly();
            }
        }

        private void InitialiseFieldList()
        {
            // Names are added alphabetically. Apart from the two date columns, the descriptive
            // text simply repeats the column name with a capital first letter.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", 
                                                          "Date created", 
                                                          "Date created", 
                                                          FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", 
                                                          "Date modified", 
                                                          "Date modified", 
                                                          FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("frc_code2", 
                                                          "Frc_code2", 
                                                          "Frc_code2", 
                                                          FieldDataTypes.SignedSmallerNumeric));
            _fields.Add(new DataDictionaryAssistantField("frc_code3", 
                                                          "Frc_code3", 
                                                          "Frc_code3", 
                                                          FieldDataTypes.SignedSmallerNumeric));
            _fields.Add(new DataDictionaryAssistantField("frc_desc", 
                                                          "Frc_desc", 
                                                          "Frc_desc", 
                                                          FieldDataTypes.SignedSmallerNumeric));
            _fields.Add(new DataDictionaryAssistantField("id", 
                                                          "Id", 
                                                          "Id", 
                                                          FieldDataTypes.AutoSequence));
            _fields.Add(new DataDictionaryAssistantField("state", 
                                                          "State", 
                                                          "State", 
                                                          FieldDataTypes.Blob)); 
        } 
    } 
} 
