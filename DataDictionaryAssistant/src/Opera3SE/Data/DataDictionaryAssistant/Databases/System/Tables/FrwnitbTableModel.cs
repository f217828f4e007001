/*
 * Describes the frwnitb table, captioned "NI rates and bands", to the data dictionary through
 * IDataDictionaryTable. Most members are explicit interface implementations with fixed answers:
 * the table name, the caption, empty module values, and false for both XRL and reporting services
 * availability. The field list is built on the first read of Fields and kept for later reads. The
 * owning database is supplied at construction, and joins are registered through AddJoin; the
 * parent and child join views are filtered from that one list each time they are read.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
    using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
    //-----------------------------------------------------------------
    public class FrwnitbTableModel : IDataDictionaryTable
    {
        //-------------------------------------------------------------
        List<IDataDictionaryField> _fields;
        /// <summary>
        /// Set once by the constructor and never reassigned, so Database returns whatever the
        /// creator passed in, including null.
        /// </summary>
        IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side this table is on;
        /// ParentJoins and ChildJoins both filter this list.
        /// </summary>
        List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        //-------------------------------------------------------------
        internal FrwnitbTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }
        //-------------------------------------------------------------
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // Duplicates are not checked, so adding the same join twice makes it appear twice in
            // Joins and in the filtered views.
            _joins.Add(join);
        }
        //-------------------------------------------------------------
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
        //-------------------------------------------------------------
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list itself, so joins added later through AddJoin show up in
            // collections already handed out.
            get { return _joins; }
        }
        //-------------------------------------------------------------
        string IDataDictionaryTable.Module
        {
            get
            {
                // Both module properties return an empty string rather than null, so callers can
                // use the result without a null check.
                string returnValue = "";
                return returnValue;
            }
        }
        //-------------------------------------------------------------
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                string returnValue = "";
                return returnValue;
            }
        }
        //-------------------------------------------------------------
        string IDataDictionaryTable.Caption
        {
            get
            {
                string returnValue = "";
                // The empty starting value is overwritten at once, so the caption is always this
                // fixed text.
                returnValue = "NI rates and bands";
                return returnValue;
            }
        }
        //-------------------------------------------------------------
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "frwnitb";
            }
        }
        //-------------------------------------------------------------
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            // Both availability flags are hard-coded false for this table.
            get { return false; }
        }
        //-------------------------------------------------------------
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }
        //-------------------------------------------------------------
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy build: the first read fills _fields, and later reads reuse the same list
                // instead of recreating the field objects.
                if (_fields == null)
                    this.InitialiseFieldList();
                // AsReadOnly wraps the cached list without copying it, so each read returns a new
                // wrapper over the same 42 field objects.
                return _fields.AsReadOnly();
            }
        }
        //-------------------------------------------------------------
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // A parent join is one where this instance is the child, so the result lists joins
            // that lead up to parent tables; a fresh list is built on every read, so later AddJoin
            // calls never change a result already returned.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }
        //-------------------------------------------------------------
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // The mirror of ParentJoins: joins where this instance is the parent, leading down to
            // child tables.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }
        //-------------------------------------------------------------
        private void InitialiseFieldList()
        {
            // Always starts a new list; it is reached only from the Fields getter while _fields is
            // still null, so the 42 fields are added once.
            _fields = new List<IDataDictionaryField>();
            // Each field gets its column name, two matching labels and a data type; the two date
            // columns come first.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            // The id column is the only Autokey field in the table.
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.Autokey));
            // The state column is the only Blob field.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob));
            // Every wt_ column from here to the end is a Float, listed in alphabetical order of
            // name.
            _fields.Add(new DataDictionaryAssistantField("wt_aee", "Wt_aee", "Wt_aee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_aer", "Wt_aer", "Wt_aer", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_annual", "Wt_annual", "Wt_annual", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_bee", "Wt_bee", "Wt_bee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_ber", "Wt_ber", "Wt_ber", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_cee", "Wt_cee", "Wt_cee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_cer", "Wt_cer", "Wt_cer", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_dee", "Wt_dee", "Wt_dee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_der", "Wt_der", "Wt_der", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_eee", "Wt_eee", "Wt_eee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_eer", "Wt_eer", "Wt_eer", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_fee", "Wt_fee", "Wt_fee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_fer", "Wt_fer", "Wt_fer", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_gee", "Wt_gee", "Wt_gee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_ger", "Wt_ger", "Wt_ger", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_hee", "Wt_hee", "Wt_hee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_her", "Wt_her", "Wt_her", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_iee", "Wt_iee", "Wt_iee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_ier", "Wt_ier", "Wt_ier", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_jee", "Wt_jee", "Wt_jee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_jer", "Wt_jer", "Wt_jer", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_kee", "Wt_kee", "Wt_kee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_ker", "Wt_ker", "Wt_ker", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_lee", "Wt_lee", "Wt_lee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_ler", "Wt_ler", "Wt_ler", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_mee", "Wt_mee", "Wt_mee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_mer", "Wt_mer", "Wt_mer", FieldDataTypes.Float));
            // wt_monthly falls between wt_mer and wt_nee because the list is sorted by name, not
            // grouped by meaning.
            _fields.Add(new DataDictionaryAssistantField("wt_monthly", "Wt_monthly", "Wt_monthly", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_nee", "Wt_nee", "Wt_nee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_ner", "Wt_ner", "Wt_ner", FieldDataTypes.Float));
            // wt_number is also typed as a Float rather than an integer type.
            _fields.Add(new DataDictionaryAssistantField("wt_number", "Wt_number", "Wt_number", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_see", "Wt_see", "Wt_see", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_ser", "Wt_ser", "Wt_ser", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_vee", "Wt_vee", "Wt_vee", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_ver", "Wt_ver", "Wt_ver", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_weekly", "Wt_weekly", "Wt_weekly", FieldDataTypes.Float));
            _fields.Add(new DataDictionaryAssistantField("wt_zee", "Wt_zee", "Wt_zee", FieldDataTypes.Float));
            // wt_zer is the last of the 42 fields, so it is the final item when Fields is
            // enumerated.
            _fields.Add(new DataDictionaryAssistantField("wt_zer", "Wt_zer", "Wt_zer", FieldDataTypes.Float));
        }
    }
}
