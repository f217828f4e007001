/*
 * Describes the company-database table "vcntry" (captioned Countries, module Import Export, short
 * code V) through the IDataDictionaryTable interface, mostly with fixed values. The parent
 * database is supplied when the object is built. Joins are pushed in afterwards through AddJoin
 * and read back either whole or filtered by which side of the join this table sits on. The column
 * list is built the first time Fields is read and reused after that.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    using System.Collections.Generic;
    using System.Linq;
    using CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Core;

    public class VcntryTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, which calls InitialiseFieldList to fill it.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();        
        /// <summary>
        /// Returns the live list rather than a copy, so joins added later through AddJoin also show
        /// up through a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                return _joins;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create the table; the parent given here is
        /// what the Database property returns.
        /// </summary>
        internal VcntryTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        /// <summary>
        /// Appends without checking for null or duplicates, so adding the same join twice makes it
        /// appear twice in Joins, ParentJoins and ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }        

        string IDataDictionaryTable.Module
        {
            get
            {
                return "Import Export";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "V";
            }
        }
        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Countries";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "vcntry";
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
        
        /// <summary>
        /// Each read wraps the same underlying list in a read-only view, so callers cannot add or
        /// remove columns through it; for this table the count is 16.
        /// </summary>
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
        /// Builds a fresh snapshot on every read, keeping only joins whose ChildTable is this
        /// instance, so joins added after a read are missing from that earlier result.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get {
            return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Mirror of ParentJoins, keeping joins whose ParentTable is this instance; a join naming
        /// this table on both sides would appear in both collections.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        /// <summary>
        /// Columns are added in alphabetical order of column name, and that order is what Fields
        /// exposes; each entry passes the same text for both of its descriptive arguments.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            _fields.Add(new DataDictionaryAssistantField("datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", @"Id", @"Id", FieldDataTypes.AutoInc));
            _fields.Add(new DataDictionaryAssistantField("state", @"State", @"State", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("vt_after", @"After Sett. Disc.", @"After Sett. Disc.", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("vt_altctry", @"Alternative Code", @"Alternative Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vt_basecur", @"Base Currency", @"Base Currency", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vt_country", @"Code", @"Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vt_desc", @"Description", @"Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vt_home", @"Home Indicator", @"Home Indicator", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("vt_member", @"EC Member", @"EC Member", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("vt_numctry", @"Number Code", @"Number Code", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vt_plcurr", @"Purchase Currency", @"Purchase Currency", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vt_slcurr", @"Sales Currency", @"Sales Currency", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vt_taxdesc", @"Tax Description", @"Tax Description", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("vt_vatregd", @"VAT Registered", @"VAT Registered", FieldDataTypes.Logical));
        }
    }
}
