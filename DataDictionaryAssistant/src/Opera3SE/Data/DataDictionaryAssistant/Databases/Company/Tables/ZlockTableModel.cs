/*
 * Describes the "zlock" table as an IDataDictionaryTable. It uses the same layout as the other
 * table model: the constructor stores the parent database, AddJoin fills a join list, ParentJoins
 * and ChildJoins filter that list, and Fields builds its six columns on first read. Both
 * availability flags return false.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ZlockTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read, after which the built list is reused.
        /// </summary>
        private List<IDataDictionaryField> _fields;  
  
        private IDataDictionaryDatabase _database = null;
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        

        /// <summary>
        /// Grows only through AddJoin, with no duplicate check. Joins returns this live list, while
        /// ParentJoins and ChildJoins return fresh filtered copies.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

        internal ZlockTableModel(IDataDictionaryDatabase parentDatabase) 
        {
            _database = parentDatabase;
        }

        string IDataDictionaryTable.Module { get { return "System"; } }
        

        string IDataDictionaryTable.ModuleShortCode { get { return "Y"; } }
        

        string IDataDictionaryTable.Caption { get { return "Posting Lock Table"; } }
        

        string IDataDictionaryTable.TableName { get { return "zlock"; } }
        

        /// <summary>
        /// This flag and the next both return false, unlike the contacts table model, which returns
        /// true for both.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL { get { return false; } }
        

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return false; } }
        

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();
                return _fields.AsReadOnly();
                
            }
        }



        /// <summary>
        /// The join goes here when its ChildTable is this instance, and into ChildJoins when its
        /// ParentTable is. A join with both ends on this table appears in both.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }        
        /// <summary>
        /// Builds six fields in alphabetical order by column name. Because the method replaces
        /// _fields wholesale, the Fields getter calls it only while the list is still null.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            
            _fields.Add(new DataDictionaryAssistantField("datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
            

            
            _fields.Add(new DataDictionaryAssistantField("datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
            

            
            // Same column name and type as in the contacts table model, but with the caption "Id".
            _fields.Add(new DataDictionaryAssistantField("id", @"Id", @"Id", FieldDataTypes.Integer));
            

            
            _fields.Add(new DataDictionaryAssistantField("state", @"State", @"State", FieldDataTypes.Logic));
            

            
            // The two zp_ columns are Char fields that hold names.
            _fields.Add(new DataDictionaryAssistantField("zp_process", @"Locking Process Name", @"Locking Process Name", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zp_user", @"Locking User Name", @"Locking User Name", FieldDataTypes.Char));
                        
        }

    }
}
