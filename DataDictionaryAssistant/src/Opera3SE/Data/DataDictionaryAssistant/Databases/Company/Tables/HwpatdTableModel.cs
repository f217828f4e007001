/*
 * Describes the hwpatd table to the data dictionary through IDataDictionaryTable, using the same
 * layout as the hwkpat model. Module, caption, table name and the two availability flags are
 * constants. The 18 column definitions are built on the first read of Fields and reused
 * afterwards. Joins arrive through AddJoin after construction and sit in one list, which Joins
 * returns whole and ParentJoins and ChildJoins filter by this instance's role in each join.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class HwpatdTableModel : IDataDictionaryTable
    {

        /// <summary>
        /// Stays null until Fields first calls InitialiseFieldList, which creates and fills it in
        /// one pass.
        /// </summary>
        private List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;

        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;

        /// <summary>
        /// The only store of joins for this table. Nothing here removes entries, so its contents
        /// are everything passed to AddJoin, in call order.
        /// </summary>
        private List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so only code in this assembly can create the model. The database reference is
        /// stored unchecked and returned by Database.
        /// </summary>
        internal HwpatdTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            

            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate or null check. A repeated join appears twice in every join view, and a null
        /// one makes the ParentJoins and ChildJoins filters throw when they read its tables.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members

        /// <summary>
        /// This and the other explicitly implemented members can be reached only through an
        /// IDataDictionaryTable reference. Fields is public and so can also be read on the class
        /// itself.
        /// </summary>
        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            // Hands back the underlying list itself, so the result reflects every later AddJoin.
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
            get { return "Pattern Details" ; }
        }

        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return "hwpatd" ; }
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
                // The lazy build runs only while _fields is null. After that, each call wraps the
                // existing list in a fresh read-only view, without rebuilding or copying the
                // entries.
                if (_fields == null) InitialiseFieldList();
                    return _fields.AsReadOnly() ;
                }
        }

        IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            // Reference comparison picks the joins in which this table is the child. The result is
            // copied with ToList, so it does not change when AddJoin runs later.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            // The opposite filter: joins in which this table is the parent, also copied at the
            // moment of reading.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
            _fields = new List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>() ;
            // Columns go in alphabetical order of name, and that is the order callers of Fields
            // see. The second and third constructor arguments carry the same text for every column
            // here.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated","Date created","Date created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified","Date modified","Date modified", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            // Break duration, day number and work duration are typed Double, not Integer.
            _fields.Add(new Core.DataDictionaryAssistantField("hx_break","Break Duration","Break Duration", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hx_code","Pattern Code","Pattern Code", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hx_comm","Comments","Comments", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hx_dayno","Day Number","Day Number", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double)); ; 
            // Start and end times are held as String, like the amendment and creation times
            // further down.
            _fields.Add(new Core.DataDictionaryAssistantField("hx_end","End Time","End Time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hx_start","Start Time","Start Time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("hx_wtime","Work Duration","Work Duration", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Double)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("id","Unique ID","Unique ID", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer)); ; 
            // pwxid is a String, separate from the Integer id column.
            _fields.Add(new Core.DataDictionaryAssistantField("pwxid","PWX Unique ID","PWX Unique ID", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amdate","Amendment Date","Amendment Date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amtime","Amendment Time","Amendment Time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_amuser","Amendment User","Amendment User", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crdate","Creation Date","Creation Date", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_crtime","Creation Time","Creation Time", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            _fields.Add(new Core.DataDictionaryAssistantField("sq_cruser","Creation User","Creation User", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String)); ; 
            // state is the only column typed Auto, as in the hwkpat model.
            _fields.Add(new Core.DataDictionaryAssistantField("state","State","State", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Auto)); ; 
            }
        #endregion
    }
}
