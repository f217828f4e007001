/*
 * Presents a second table's schema through IDataDictionaryTable in the same shape as the abbal
 * model: a fixed name, caption and module, false availability flags, a field list built on the
 * first read of Fields, and a join list filled by AddJoin after construction. ParentJoins and
 * ChildJoins filter that one join list by whether this instance sits at the child or the parent
 * end. Every join view therefore reflects only joins added before it is read.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// As in the abbal model, only Fields is public on the class; the other interface members are
    /// reachable only through an IDataDictionaryTable reference.
    /// </summary>
    public class AbfuncTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first Fields read, which builds it once and keeps it for every later
        /// read.
        /// </summary>
        List<IDataDictionaryField> _fields;
        IDataDictionaryDatabase _database = null;
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal AbfuncTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// No duplicate or null check: a join added twice is listed twice, and a null join would
        /// make the ParentJoins and ChildJoins filters throw.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Hands out the live list itself, so joins added later are visible through a collection
        /// obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            get { return "Cashbook"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "A"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "ECB Functions"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "abfunc"; }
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
                // Lazy build on first access; later reads reuse the list.
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Selects joins whose ChildTable is this exact instance by reference, copied into a new
        /// list at the time of the call.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Selects joins whose ParentTable is this instance; a self-join appears both here and in
        /// ParentJoins.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Builds nine field definitions in the order callers of Fields will see them, each with a
        /// column name, two identical captions and a data type.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("af_bksoft", "Banking Software", "Banking Software", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("af_fileno", "Software File Number", "Software File Number", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("af_func", "Function Code", "Function Code", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("af_name", "Function Name", "Function Name", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("af_type", "Return Value Type", "Return Value Type", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.String));
            // The closing four columns match the abbal model's datecreated, datemodified, id and
            // state in names and types.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Guid));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Int));
        }
    }
}
