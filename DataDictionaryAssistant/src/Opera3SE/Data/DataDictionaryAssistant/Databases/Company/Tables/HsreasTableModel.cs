/*
 * Supplies the data dictionary entry for the hsreas table: fixed naming and availability values,
 * thirteen typed columns, and the joins that connect it to other tables. Construction binds it to
 * its parent database, and AddJoin records links afterwards. The column list is created lazily on
 * the first read of Fields and cached from then on.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

    public class HsreasTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read; after that the same list is wrapped and returned on
        /// every read.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side this table is on.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal HsreasTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates or for whether this table is part of the join; a
        /// join naming neither side as this table shows in Joins but in neither filtered view.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return this._database; }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the underlying list, not a copy, so later AddJoin calls are seen through it.
            get { return _joins; }
        }

        string IDataDictionaryTable.Module
        {
            get { return "Personnel"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "H"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Absence Reasons"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "hsreas"; }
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
                if (this._fields == null)
                    InitialiseFieldList();

                // A new read-only wrapper is made per call over the one cached list.
                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // Filters by reference for joins whose child side is this table; the result is a
            // snapshot and does not follow later additions.
            get { return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // Same filter on the parent side; a self-join is listed both here and in ParentJoins.
            get { return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        private void InitialiseFieldList()
        {
          // Entries follow alphabetical order of column name, which is the order Fields returns
          // them in.
          this._fields = new List<IDataDictionaryField>();
          this._fields.Add(new DataDictionaryAssistantField("datecreated","Date created","Date created", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("datemodified","Date modified","Date modified", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("hs_code","Reason Code","Reason Code", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("hs_desc","Description","Description", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("hs_memo","Reason Memo","Reason Memo", FieldDataTypes.HugeText));
          this._fields.Add(new DataDictionaryAssistantField("id","Unique ID","Unique ID", FieldDataTypes.Autoinc));
          this._fields.Add(new DataDictionaryAssistantField("sq_amdate","Amendment Date","Amendment Date", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("sq_amtime","Amendment Time","Amendment Time", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("sq_amuser","Amendment User","Amendment User", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("sq_crdate","Creation Date","Creation Date", FieldDataTypes.Date));
          this._fields.Add(new DataDictionaryAssistantField("sq_crtime","Creation Time","Creation Time", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("sq_cruser","Creation User","Creation User", FieldDataTypes.Text));
          this._fields.Add(new DataDictionaryAssistantField("state","State","State", FieldDataTypes.Binary));
        }
    }
}
