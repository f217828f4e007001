/*
 * Describes the "sequser" table to the data dictionary assistant: fixed module, caption, table
 * name and availability flags, plus a lazily built field list and a set of joins. The constructor
 * records the owning database, and joins are registered afterwards through AddJoin. On each read
 * the joins are filtered into parent and child joins by comparing a join's ChildTable or
 * ParentTable with this instance. Fields are built on first access by InitialiseFieldList in the
 * other half of this partial class, then kept.
 */
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    public partial class SequserTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        #region Operations

        #region Relationships

        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get {
                return _database;
            }
        }


        /// <summary>
        /// Only the parent database is stored here; joins start empty and the field list stays null
        /// until Fields is first read.
        /// </summary>
        internal SequserTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        private global::System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new global::System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        /// <summary>
        /// Duplicates are not checked, so a join added twice appears twice in Joins and in
        /// whichever filtered view matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        global::System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get {
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get {
                return "System";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get {
                return "Y";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get {
                return "User Controls";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get {
                return "sequser";
            }
        }

        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get {
                return true;
            }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get {
                return true;
            }
        }

        #endregion

        #region Fields

        public global::System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get {
                // The list is built once and reused on later reads; AsReadOnly wraps that same
                // list rather than copying it.
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }

        #endregion

        #region Relationship Entities

        global::System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get {
                // A new list is built on every read, so a returned collection does not reflect
                // joins added later. A join with this table at both ends appears in both
                // ParentJoins and ChildJoins.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        global::System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get {
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        #endregion
    }
}
