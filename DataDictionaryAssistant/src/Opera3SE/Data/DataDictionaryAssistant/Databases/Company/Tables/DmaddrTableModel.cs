/*
 * Describes the "dmaddr" contact address table to the data dictionary: its fixed module, caption
 * and availability flags, its column list and the joins that link it to other tables. The owning
 * database is passed to the constructor and returned unchanged by Database, and joins arrive one
 * at a time through AddJoin from code in the same assembly. All joins live in one list, and
 * ParentJoins and ChildJoins pick from it by which side of the join this instance sits on. The
 * column list is built only when Fields is first read, so creating the model costs nothing until
 * its columns are needed.
 */
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class DmaddrTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until the first read of Fields fills it, which lets the null check double as
        /// a "not built yet" flag.
        /// </summary>
        List<IDataDictionaryField> _fields = null;

        IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Holds joins in both directions; ParentJoins and ChildJoins filter it instead of keeping
        /// two lists.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        internal DmaddrTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds no duplicate check, so a join passed twice appears twice in Joins and in whichever
        /// filtered view matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        /// <summary>
        /// Hands back the list itself rather than a copy, so joins added later through AddJoin show
        /// up here too.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins  => _joins;

        string IDataDictionaryTable.Module =>"Sales Pipeline Management";
        string IDataDictionaryTable.ModuleShortCode =>"X";
        string IDataDictionaryTable.Caption =>"Contact Addresses";
        string IDataDictionaryTable.TableName =>"dmaddr";
        bool IDataDictionaryTable.IsAvailableInXRL =>true;
        bool IDataDictionaryTable.IsAvailableInReportingServices =>true;

        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                // Builds on the first read and wraps the same list on later reads; the wrapper
                // stops callers from adding or removing columns.
                return _fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins where this instance is the child side, which are the ones
                // leading up to a parent table; the result is a fresh snapshot on each call and
                // does not track later AddJoin calls.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins: keeps the joins where this instance is the parent, leading
                // down to child tables.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            // Each entry gives the column name as stored in the table, then two display texts and
            // the data type; the order of the Add calls is the order Fields returns.
            _fields.Add(new DataDictionaryAssistantField("address1", "Address Line 1", "Address Line 1", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("address2", "Address Line 2", "Address Line 2", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("address3", "Address Line 3", "Address Line 3", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("address4", "Address Line 4", "Address Line 4", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("addrid", "Address ID", "Address ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("comp_name", "Company Name", "Company Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("comp_no", "Company Reference", "Company Reference", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("compid", "Company ID", "Company ID", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("dm_region", "Region", "Region", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("dm_terrtry", "Territory", "Territory", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("ldelivery", "Sales Ledger Delivery Account", "Sales Ledger Delivery Account", FieldDataTypes.Number));
            _fields.Add(new DataDictionaryAssistantField("postcode", "Post Code", "Post Code", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("priorty", "Billing Priority", "Billing Priority", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("servarea", "Service Area", "Service Area", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("site_name", "Site Name", "Site Name", FieldDataTypes.Text));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.MultiSelect));
        }
    }
}
