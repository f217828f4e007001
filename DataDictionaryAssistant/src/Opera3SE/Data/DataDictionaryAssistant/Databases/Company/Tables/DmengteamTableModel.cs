/*
 * Registers the dmengteam table with the data dictionary, giving Service Management module
 * metadata as constants, six columns built lazily, and a join list used to relate it to other
 * tables. After the constructor records the owning database, same-assembly code adds joins through
 * AddJoin. ParentJoins and ChildJoins are derived from that list on each read, according to
 * whether this instance sits at the child end or the parent end.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    #endregion Using Directives

    public class DmengteamTableModel : IDataDictionaryTable
    {
        private List<IDataDictionaryField> _fields;

        #region IDataDictionaryTable members

        /// <summary>
        /// Explicit interface members like this one are reachable only through an
        /// IDataDictionaryTable reference, not on the class type.
        /// </summary>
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
                return _joins;
            }
        }

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Service Management";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "T";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Engineer Teams";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "dmengteam";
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

        #endregion IDataDictionaryTable members

        #region IDataDictionaryTable-derived members

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the cached list without copying it, so every reader sees the
                // same six entries.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Joins leading to child tables; the == comparison is by reference, so only joins
                // holding this exact object count.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion IDataDictionaryTable-derived members

        #region Constructors

        internal DmengteamTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        #endregion Constructors

        #region Private members

        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Starts empty and grows only through AddJoin; nothing in this class removes joins.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Stores the join as given without checking that either end is this table, so a join
            // that matches neither end shows in Joins but in neither ParentJoins nor ChildJoins.
            _joins.Add(join);
        }

        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // Built in name order, from code through state; each entry gives the column name, two
            // labels and the data type.
            _fields.Add(new DataDictionaryAssistantField("code", "Team Code", "Team Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("contid", "Contact Id", "Contact Id", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Long));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
        }

        #endregion Private members
    }
}
