/*
 * Describes a single table named dmcrmconf to the data dictionary interfaces: a parent database, a
 * list of joins, constant metadata strings and flags, and a list of column definitions. The parent
 * database is fixed when the internal constructor runs. Joins are pushed in afterwards through the
 * internal AddJoin method, one at a time, and they go into a list that exists from construction.
 * The column list is not built until the first read of Fields, and after that every read reuses
 * it. ParentJoins and ChildJoins are computed again on each read by filtering the shared join list
 * against this instance, so joins added at any time before a read are included.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Implements IDataDictionaryTable mostly through explicit interface members, so those values
    /// are only reachable through an interface-typed reference. Fields is the one public member, so
    /// code holding the concrete type can read it directly. Construction is internal, so instances
    /// come from code in the same assembly, which supplies the parent database and then feeds in
    /// the joins.
    /// </summary>
    public class DmcrmconfTableModel : CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Null until the first read of Fields, which fills it through InitialiseFieldList. Any
        /// code that reads this field directly, rather than through Fields, must allow for it still
        /// being null.
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;
        /// <summary>
        /// Holds whatever the constructor received and is never reassigned afterwards, so the
        /// Database property returns that same reference for the life of the instance.
        /// </summary>
        private CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created here rather than lazily, so AddJoin can be called straight after construction
        /// without a null check. It holds every join given to this table, whichever side this table
        /// is on. ParentJoins and ChildJoins separate them later when read.
        /// </summary>
        private List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();

        /// <summary>
        /// Stores the parent database reference as given, with no null check and no callback into
        /// it. Nothing else is set up here: the join list already exists from its initialiser and
        /// the fields wait for first access.
        /// </summary>
        internal DmcrmconfTableModel(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for null or duplicates. If the same join is passed twice, it
        /// appears twice in Joins and in whichever of ParentJoins or ChildJoins it matches. The
        /// order of calls is kept, so Joins lists the joins in the order they were added.
        /// </summary>
        internal void AddJoin(CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the reference taken by the constructor, or null if the constructor was given
        /// null.
        /// </summary>
        CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database 
            => _database;

        /// <summary>
        /// Returns the live list itself under a read-only interface type, not a copy. A reference
        /// obtained earlier therefore also shows joins added later through AddJoin, and its Count
        /// grows with them.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins 
            => _joins;

        /// <summary>
        /// Constant value. It has no link to the database or the join list, so every instance
        /// reports the same text.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module 
            => "Sales Pipeline Management";

        /// <summary>
        /// Constant value returned on every read, the same for every instance of this class.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode 
            => "X";

        /// <summary>
        /// Constant display text, separate from TableName, which is the value used as the table's
        /// name.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption 
            => "Set Options";

        /// <summary>
        /// Constant table name, written in lower case as are the column names given in
        /// InitialiseFieldList.
        /// </summary>
        string CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName 
            => "dmcrmconf";

        /// <summary>
        /// Always true, whatever data the instance holds.
        /// </summary>
        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL 
            => true;

        /// <summary>
        /// Always true as well, so both availability flags are fixed for this table and do not
        /// depend on fields or joins.
        /// </summary>
        bool CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices 
            => true;

        /// <summary>
        /// The first read builds the list, and later reads reuse it, so each caller sees the same
        /// entries in the same order.
        /// </summary>
        public IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                // The null test is the only guard, so InitialiseFieldList runs on the first read
                // and on no later read as long as _fields stays set.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the existing list without copying its elements. Each read
                // returns a new wrapper over the same list, so two reads hold equal contents but
                // are different wrapper objects.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps the joins whose ChildTable is this very instance; the == here compares references
        /// between an interface type and this class. Where == is not overloaded, an equal but
        /// separate table object would not match. A new list is built on every read, so a result
        /// already held does not change when more joins are added. A join whose ParentTable and
        /// ChildTable are both this instance appears here and in ChildJoins.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins 
            => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Mirror of ParentJoins, keeping the joins whose ParentTable is this instance by the same
        /// reference test and again as a fresh list on each read. A join naming this table on
        /// neither side is stored by AddJoin but shows up only in Joins.
        /// </summary>
        IReadOnlyCollection<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins 
            => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        /// <summary>
        /// Replaces _fields with a new list of 136 entries, one per column, and is called only from
        /// the Fields getter when _fields is null. The entries follow ascending order of column
        /// name, and Fields returns them in the order they are added here. Each entry gets the
        /// column name, two display strings that are identical in every entry here, and a data
        /// type. Seven FieldDataTypes values occur: Boolean, Integer, Char, Memo, Date, Numeric and
        /// Timestamp.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A fresh list is assigned before any entries are added, so each call starts from
            // empty.
            _fields = new List<CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();
            // Where no friendlier text is given, as here, the column name is repeated in both
            // display strings.
            _fields.Add(new Core.DataDictionaryAssistantField("accountstop", "accountstop", "accountstop", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("acnotacch", "Notify Activity Changed", "Notify Activity Changed", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("acnotacl", "Notify Activity Cleared", "Notify Activity Cleared", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("acnotcc", "Notify Contact Changes", "Notify Contact Changes", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("acnotcr", "Notify Activity Created", "Notify Activity Created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("acnotrmdue", "Notify Reminder Due", "Notify Reminder Due", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("acnotsfc", "Notify Sch For Changes", "Notify Sch For Changes", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // Columns ending in time are declared as Integer, while the matching unit columns that
            // follow them are Char, so code generated from these types handles the pair with
            // different value kinds.
            _fields.Add(new Core.DataDictionaryAssistantField("acnottime", "AC No Of Units Msg Displayed", "AC No Of Units Msg Displayed", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("acnotunit", "AC Unit Length Of Time Display", "AC Unit Length Of Time Display", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("acsnotic", "Send Notifications To Int Cont", "Send Notifications To Int Cont", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("acsnotsf", "Send Notifications To Sch For", "Send Notifications To Sch For", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("autoaccnt", "Auto Account Codes", "Auto Account Codes", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("bulkremote", "Bulk Update Of Remote?", "Bulk Update Of Remote?", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // Both calendar time columns, this one and calstime, are declared as Char, not Date or
            // Timestamp.
            _fields.Add(new Core.DataDictionaryAssistantField("caletime", "Calendar End Time", "Calendar End Time", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("callactype", "Call-out Activity Type", "Call-out Activity Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("calstime", "Calendar Start Time", "Calendar Start Time", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("checkclash", "Check For Activity Clash", "Check For Activity Clash", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // The chtxt columns run from 2 to 5, and a chtxt1 entry does not appear in this list.
            _fields.Add(new Core.DataDictionaryAssistantField("chtxt2", "chtxt2", "chtxt2", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("chtxt3", "chtxt3", "chtxt3", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("chtxt4", "chtxt4", "chtxt4", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("chtxt5", "chtxt5", "chtxt5", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("cntsanal", "Default Billing Item S.Analysi", "Default Billing Item S.Analysi", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("comm1c", "Contract Document Comment 1", "Contract Document Comment 1", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("comm1ws", "Worksheet Document Comment 1", "Worksheet Document Comment 1", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("comm2c", "Contract Document Comment 2", "Contract Document Comment 2", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("comm2ws", "Worksheet Document Comment 2", "Worksheet Document Comment 2", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("contrtempl", "Contract Letter Template", "Contract Letter Template", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("conttempl", "Contact Letter Template", "Contact Letter Template", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("cpcompmemo", "Copy Company Memo To Ledger", "Copy Company Memo To Ledger", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // ctentryid and ctstoreid are the Memo columns in this group, unlike the Char folder
            // column between them.
            _fields.Add(new Core.DataDictionaryAssistantField("ctentryid", "ctentryid", "ctentryid", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
            _fields.Add(new Core.DataDictionaryAssistantField("ctfolder", "Outlook Contact Folder", "Outlook Contact Folder", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("ctstoreid", "ctstoreid", "ctstoreid", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
            _fields.Add(new Core.DataDictionaryAssistantField("custrefc", "Contract Document Cust Ref.", "Contract Document Cust Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("custrefws", "Worksheet Document Cust Ref.", "Worksheet Document Cust Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // datecreated and datemodified are the only two columns declared as Date. Other
            // date-related columns, such as extradatec and extradatews, are declared as Char.
            _fields.Add(new Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("datedisp", "Default Date Display", "Default Date Display", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Date));
            _fields.Add(new Core.DataDictionaryAssistantField("dcurruser", "Default Views To Current User", "Default Views To Current User", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("defcovlett", "Default Covering Letter Folder", "Default Covering Letter Folder", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // One of only two Numeric columns in the list; the other is id.
            _fields.Add(new Core.DataDictionaryAssistantField("defhdowner", "Default Helpdesk Owner", "Default Helpdesk Owner", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("defmailm", "Default Mailmerge", "Default Mailmerge", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("defspread", "Default Spreadsheet", "Default Spreadsheet", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("deftecspec", "Default Technical Spec. Folder", "Default Technical Spec. Folder", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("deftempl", "Default Template", "Default Template", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("detailc", "Contract Detail", "Contract Detail", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("detailws", "Worksheet Detail", "Worksheet Detail", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("dnschonwk", "Do Not Schedule On Non-Working", "Do Not Schedule On Non-Working", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("docketdef", "Default Docket No. To Call Ref", "Default Docket No. To Call Ref", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // emailtempl is Memo, while templtext, whose display text names an email template, is
            // Char.
            _fields.Add(new Core.DataDictionaryAssistantField("emailtempl", "Email Template", "Email Template", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Memo));
            _fields.Add(new Core.DataDictionaryAssistantField("exquoteval", "Exclude Quotation Values", "Exclude Quotation Values", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("extendedws", "Worksheet Extended Description", "Worksheet Extended Description", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // Despite the date wording in their display text, both extra date columns are declared
            // as Char.
            _fields.Add(new Core.DataDictionaryAssistantField("extradatec", "Contract Document Extra Date", "Contract Document Extra Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("extradatews", "Worksheet Document Extra Date", "Worksheet Document Extra Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("extrarefc", "Contract Document Extra Ref.", "Contract Document Extra Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("extrarefws", "Worksheet Document Extra Ref.", "Worksheet Document Extra Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("forceoutcome", "forceoutcome", "forceoutcome", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("hdnotalc", "Notify If Allocated Changes", "Notify If Allocated Changes", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("hdnotlog", "Send Notification On Call Log", "Send Notification On Call Log", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("hdnotnotes", "Send Notification On Note Add", "Send Notification On Note Add", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("hdnotowc", "Notify If Owner/Stage Changes", "Notify If Owner/Stage Changes", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("hdnotprioc", "Send Notification On Priority", "Send Notification On Priority", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("hdnotstatc", "Send Notification On Status", "Send Notification On Status", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // The hd notification time and unit pair follow the same Integer then Char pattern as
            // the ac pair above.
            _fields.Add(new Core.DataDictionaryAssistantField("hdnottime", "HD No Of Units Msg Displayed", "HD No Of Units Msg Displayed", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("hdnotunit", "HD Unit Length Of Time Display", "HD Unit Length Of Time Display", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("hdsnota", "Send Notifications To Allocate", "Send Notifications To Allocate", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("hdsnoto", "Send Notifications To Owner", "Send Notifications To Owner", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("helptempl", "Helpdesk Letter Template", "Helpdesk Letter Template", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // The colour columns in this list are declared as Integer, not Char.
            _fields.Add(new Core.DataDictionaryAssistantField("holcolour", "Bank Holiday Colour", "Bank Holiday Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("holdstop", "holdstop", "holdstop", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // id is one of the two Numeric columns; the other is defhdowner.
            _fields.Add(new Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Numeric));
            _fields.Add(new Core.DataDictionaryAssistantField("incintcon", "Process Internal Contacts", "Process Internal Contacts", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("instactype", "Installation Activity Type", "Installation Activity Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("istempl", "Use Email Template", "Use Email Template", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // The four default job type columns differ only in their suffix, and they are kept in
            // alphabetical order of that suffix.
            _fields.Add(new Core.DataDictionaryAssistantField("jobtypecr", "Default Job Type - CR", "Default Job Type - CR", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("jobtypehd", "Default Job Type - HD", "Default Job Type - HD", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("jobtypein", "Default Job Type - IN", "Default Job Type - IN", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("jobtypepm", "Default Job Type - PM", "Default Job Type - PM", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("lanalcont", "Analyse Contract Billing Flag", "Analyse Contract Billing Flag", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("lanalhelp", "Analyse Helpdesk Billing Flag", "Analyse Helpdesk Billing Flag", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("lanalhelpo", "Analyse Helpdesk To Owner Flag", "Analyse Helpdesk To Owner Flag", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("lanalinst", "Analyse Installl Billing Flag", "Analyse Installl Billing Flag", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("lcostingon", "Job Costing Link", "Job Costing Link", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("letttempl", "Default Letter Template", "Default Letter Template", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("mailfolder", "Mail Storage Folder", "Mail Storage Folder", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // The next document reference columns are Char, so the stored values are text and not
            // numbers.
            _fields.Add(new Core.DataDictionaryAssistantField("nextdocc", "Next Contract Document Ref.", "Next Contract Document Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("nextdoccr", "Next Credit Note Document Ref.", "Next Credit Note Document Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("nextdoch", "Next Helpdesk Document Ref.", "Next Helpdesk Document Ref.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("nextdoci", "Next Installation Document Ref", "Next Installation Document Ref", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("noadrwarn", "noadrwarn", "noadrwarn", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("nocontrwarn", "nocontrwarn", "nocontrwarn", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("noemailst", "No Email Storage", "No Email Storage", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("opptempl", "Opportunity Letter Template", "Opportunity Letter Template", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("opptouser", "Set Opportunity Owner To User", "Set Opportunity Owner To User", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // The three opportunity value columns are Char, not Numeric.
            _fields.Add(new Core.DataDictionaryAssistantField("oppvalue1", "Opportunity Value 1", "Opportunity Value 1", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("oppvalue2", "Opportunity Value 2", "Opportunity Value 2", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("oppvalue3", "Opportunity Value 3", "Opportunity Value 3", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("pafaccess", "PAF ID Strring", "PAF ID Strring", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("quotefolder", "Quotation Storage Folder", "Quotation Storage Folder", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("returnwh", "Default Return Warehouse", "Default Return Warehouse", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("rvcontflgs", "Reverse Contact Permissions", "Reverse Contact Permissions", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // s1colour to s6colour form a numbered run of Integer columns, added in numeric order.
            _fields.Add(new Core.DataDictionaryAssistantField("s1colour", "Allocated Call Colour", "Allocated Call Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("s2colour", "Planned Call Colour", "Planned Call Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("s3colour", "Travelling Call Colour", "Travelling Call Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("s4colour", "Working Call Colour", "Working Call Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("s5colour", "Completed Call Colour", "Completed Call Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("s6colour", "Broken SLA Call Colour", "Broken SLA Call Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            _fields.Add(new Core.DataDictionaryAssistantField("schedhist", "Record Schedule On Call Hist.", "Record Schedule On Call Hist.", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("schordbyfn", "Order Scheduler By First Name", "Order Scheduler By First Name", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("schuseplan", "Highlight Planned SLA Limit", "Highlight Planned SLA Limit", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("sepdaccnts", "Separate Delivery Accounts", "Separate Delivery Accounts", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("servactype", "Contract Renewal Activity Type", "Contract Renewal Activity Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // The SMS settings columns are all Char, except smssch, which is Boolean.
            _fields.Add(new Core.DataDictionaryAssistantField("smsaccid", "SMS Account ID", "SMS Account ID", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("smsaccpass", "SMS Password", "SMS Password", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("smsemail", "SMS Email", "SMS Email", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("smsfrom", "SMS From", "SMS From", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("smsprefixe", "HD prompt pre mail", "HD prompt pre mail", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("smsprefixi", "SMS Prefix", "SMS Prefix", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("smssch", "HD sms scheduled", "HD sms scheduled", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("sonotchase", "Notify Chase Date", "Notify Chase Date", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // The so time and unit pair follow the same Integer then Char pattern as the ac and hd
            // pairs.
            _fields.Add(new Core.DataDictionaryAssistantField("sonottime", "SO No Of Units Msg Displayed", "SO No Of Units Msg Displayed", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            // The display text here repeats the exact text given for acnotunit, so the two entries
            // can only be told apart by column name.
            _fields.Add(new Core.DataDictionaryAssistantField("sonotunit", "AC Unit Length Of Time Display", "AC Unit Length Of Time Display", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            // Same display text as hdsnoto; the column name is what separates the two entries.
            _fields.Add(new Core.DataDictionaryAssistantField("sosnoto", "Send Notifications To Owner", "Send Notifications To Owner", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // The only column declared as Timestamp.
            _fields.Add(new Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Timestamp));
            _fields.Add(new Core.DataDictionaryAssistantField("stopovr", "stopovr", "stopovr", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("syndaccnts", "Synchronise Delivery Accounts", "Synchronise Delivery Accounts", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("templfile", "templfile", "templfile", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("templtext", "Email Template Text", "Email Template Text", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("transact", "transact", "transact", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("transcont", "transcont", "transcont", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            // The four ttw columns are all declared as Char.
            _fields.Add(new Core.DataDictionaryAssistantField("ttwacc", "TTW Account", "TTW Account", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("ttwmap", "TTW Default Map", "TTW Default Map", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("ttwpass", "TTW Password", "TTW Password", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("ttwuser", "TTW User", "TTW User", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Char));
            _fields.Add(new Core.DataDictionaryAssistantField("usewkpat", "Use Working Patterns", "Use Working Patterns", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Boolean));
            _fields.Add(new Core.DataDictionaryAssistantField("wecolour", "Weekend Colour", "Weekend Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
            // Last entry added, so it is the final element of the collection that Fields returns.
            _fields.Add(new Core.DataDictionaryAssistantField("wkpatcol", "Working Pattern Display Colour", "Working Pattern Display Colour", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.Integer));
        }
    }
}
