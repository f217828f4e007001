/*
 * Describes one Payroll data-dictionary table to callers that work through IDataDictionaryTable,
 * with fixed module, caption, table name and availability flags. The field list is built on the
 * first read of Fields and then kept in _fields. A few fields that hold coded values come from
 * helper methods that attach a shortlist of codes and labels before returning them. Joins are
 * pushed in from outside through AddJoin, and ParentJoins and ChildJoins filter that one list by
 * which side of each join this instance is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Nearly every IDataDictionaryTable member is implemented explicitly, so it can be reached
    /// only through an IDataDictionaryTable reference. Fields is the exception: it is public and
    /// can be read on the class itself.
    /// </summary>
    public class WpnscTableModel : IDataDictionaryTable
    {

        /// <summary>
        /// Stays null until Fields is first read, then holds the built list for the life of the
        /// instance, so the field objects are created only once.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and only grows through AddJoin; nothing here removes joins, and a join
        /// added twice is kept twice and appears twice in the join lists below.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Internal, so instances are created inside this assembly, which also passes in the
        /// database that owns the table; the reference is stored as given and never replaced.
        /// </summary>
        internal WpnscTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Every join that touches this table is expected to be registered here. ParentJoins and
        /// ChildJoins decide later, per join, which side this table is on, so the caller does not
        /// sort them.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        #region IDataDictionaryTable Members

        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the live join list rather than a snapshot, so joins added later through AddJoin
        /// show up in a collection obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module, ModuleShortCode, Caption and TableName are constants, so the same strings come
        /// back for every instance whatever database it belongs to.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                return "Payroll";
            }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "W";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                return "Pay. Pension Schemes";
            }
        }

        string IDataDictionaryTable.TableName
        {
            get
            {
                return "wpnsc";
            }
        }

        /// <summary>
        /// Both availability flags are hard-coded true, so this table is offered in both places for
        /// every instance.
        /// </summary>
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
        /// Builds the list lazily on the first read; later reads skip the build and reuse the same
        /// field objects.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The null check is the only guard, so InitialiseFieldList runs once per instance.
                // After that _fields is never null.
                if (_fields == null)
                    InitialiseFieldList();
                // Each read wraps the cached list in a new read-only view, so callers cannot add
                // or remove fields, but the field objects themselves are shared.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// A join counts as a parent join when this table is its ChildTable, meaning the other end
        /// is the parent. Reference equality is used, so a join built against a different instance
        /// of this model does not match.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // ToList copies the matches, so unlike Joins the result does not change when
                // AddJoin is called later. A self-join with this table on both sides appears here
                // and in ChildJoins.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins: keeps the joins where this table is the ParentTable, also
                // copied into a fresh list on each read.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        /// <summary>
        /// Fills _fields in ascending order of column name, and that order is the order Fields
        /// exposes. In every entry the two text arguments are identical.
        /// </summary>
        private void InitialiseFieldList()
        {
            // A fresh list replaces any earlier one; Fields calls this only while _fields is null.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.AutoInc));
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.DateTime));
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Integer));
            _fields.Add(new DataDictionaryAssistantField("wps_adadd1", "Administrator Addr 1", "Administrator Addr 1", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adadd2", "Administrator Addr 2", "Administrator Addr 2", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adadd3", "Administrator Addr 3", "Administrator Addr 3", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adadd4", "Administrator Addr 4", "Administrator Addr 4", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adadd5", "Administrator Addr 5", "Administrator Addr 5", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adcnt", "Administrator Contact", "Administrator Contact", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_ademl", "Administrator Email", "Administrator Email", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adfax", "Administrator Fax No", "Administrator Fax No", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adname", "Administrator Name", "Administrator Name", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adpscd", "Administrator Postcode", "Administrator Postcode", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adref", "Administrator Ref", "Administrator Ref", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_adtel", "Administrator Tel No", "Administrator Tel No", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_ae", "Use for AE", "Use for AE", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_allpay", "Perc All Paym", "Perc All Paym", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_appruk", "rUK for Net BR", "rUK for Net BR", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_avbtax", "AVC Net Tax", "AVC Net Tax", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_code", "Pension Scheme Code", "Pension Scheme Code", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_desc", "Scheme Description", "Scheme Description", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_eebtax", "EE Cont Net Tax", "EE Cont Net Tax", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_eedct", "Default EE Cont", "Default EE Cont", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_eelel", "EE Restr LEL", "EE Restr LEL", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_eemax", "EEs Max Contribution", "EEs Max Contribution", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_eemin", "EEs Min Contribution", "EEs Min Contribution", FieldDataTypes.Monetary));
            // Fields with coded values come from helpers so that their shortlists are attached;
            // each is added at its column-name position, here between wps_eemin and wps_eerst.
            _fields.Add(Field_wps_eeper());
            _fields.Add(new DataDictionaryAssistantField("wps_eerst", "EE Earn Restr", "EE Earn Restr", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_eeuel", "EE Restr UEL", "EE Restr UEL", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_eoyclr", "Clear Contr YEnd", "Clear Contr YEnd", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_erbtax", "ER Cont Net Tax", "ER Cont Net Tax", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_erdct", "Default ER Cont", "Default ER Cont", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_ereem", "ERs+EEs Min Contribution", "ERs+EEs Min Contribution", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_erlel", "ER Restr LEL", "ER Restr LEL", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_ermax", "ERs Max Contribution", "ERs Max Contribution", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_ermin", "ERs Min Contribution", "ERs Min Contribution", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_ermxss", "Max. NI Save", "Max. NI Save", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_erniss", "Add ER NI Save", "Add ER NI Save", FieldDataTypes.Logical));
            // Same shortlist as wps_eeper, built by its own helper so the two fields do not share
            // one field object.
            _fields.Add(Field_wps_erper());
            _fields.Add(new DataDictionaryAssistantField("wps_erprss", "% NI Save", "% NI Save", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_errst", "ER Earn Restr", "ER Earn Restr", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_eruel", "ER Restr UEL", "ER Restr UEL", FieldDataTypes.Monetary));
            // Yes/No coded field, with its two choices attached by the helper.
            _fields.Add(Field_wps_holdc());
            _fields.Add(new DataDictionaryAssistantField("wps_holdm", "Hold-onto method", "Hold-onto method", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_memo", "Memo", "Memo", FieldDataTypes.Memo));
            // Coded field whose codes start at 1. The helper defines no entry for 0.
            _fields.Add(Field_wps_opert());
            _fields.Add(new DataDictionaryAssistantField("wps_opprv", "Direct Opt Out", "Direct Opt Out", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_pengp", "Default Pen. Group", "Default Pen. Group", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_penps", "Default Pen. Pay. Src.", "Default Pen. Pay. Src.", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_pensuf", "Unique Filename", "Unique Filename", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_postss", "ER Post Sal. Sac.", "ER Post Sal. Sac.", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_pradd1", "Provider Address 1", "Provider Address 1", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_pradd2", "Provider Address 2", "Provider Address 2", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_pradd3", "Provider Address 3", "Provider Address 3", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_pradd4", "Provider Address 4", "Provider Address 4", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_pradd5", "Provider Address 5", "Provider Address 5", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_prcnt", "Provider Contact", "Provider Contact", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_preml", "Provider Email", "Provider Email", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_prfax", "Provider Fax No", "Provider Fax No", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_prname", "Provider Name", "Provider Name", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_prpscd", "Provider Postcode", "Provider Postcode", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_prref", "Provider Ref", "Provider Ref", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_prtel", "Provider Tel No", "Provider Tel No", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_prvcom", "Provider All Comms", "Provider All Comms", FieldDataTypes.Logical));
            // Coded field with codes 1 to 3, attached by the helper; it sits after wps_prvcom to
            // keep the column-name order.
            _fields.Add(Field_wps_prvdr());
            _fields.Add(new DataDictionaryAssistantField("wps_roundu", "Always Round Up Contribs.", "Always Round Up Contribs.", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_salsac", "Salary Sacrifice", "Salary Sacrifice", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_salspp", "Sal. Sac. Pay. Prof.", "Sal. Sac. Pay. Prof.", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_scon", "SCON", "SCON", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_scref", "Scheme Ref", "Scheme Ref", FieldDataTypes.CharFixed));
            _fields.Add(new DataDictionaryAssistantField("wps_shp", "Stakehold Based", "Stakehold Based", FieldDataTypes.Logical));
            _fields.Add(new DataDictionaryAssistantField("wps_type", "Scheme Type", "Scheme Type", FieldDataTypes.Monetary));
            _fields.Add(new DataDictionaryAssistantField("wps_updclr", "Clear Curr Due at Upd", "Clear Curr Due at Upd", FieldDataTypes.Logical));
            // Last entry; anything added after this line lands at the end of Fields unless it is
            // placed among the entries above in column-name order.
            _fields.Add(new DataDictionaryAssistantField("wps_web", "Website URL pension provider", "Website URL pension provider", FieldDataTypes.CharFixed));
        }

        /// <summary>
        /// Builds the field and attaches three coded choices, 0 to 2. Each shortlist entry takes
        /// the stored code as a string and then the same text three times.
        /// </summary>
        private DataDictionaryAssistantField Field_wps_eeper()
        {
            DataDictionaryAssistantField returnField = new DataDictionaryAssistantField("wps_eeper", "EE Cont Val or Perc", "EE Cont Val or Perc", FieldDataTypes.Monetary);

            // Code 0 is given its own label, so a stored zero still maps to a listed value for
            // this field.
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Undefined", "Undefined", "Undefined"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Percentage", "Percentage", "Percentage"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Amount", "Amount", "Amount"));

            return returnField;
        }
        /// <summary>
        /// Built the same way as wps_eeper with the same three codes. It makes a separate field
        /// object, so changing one helper leaves the other field as it was.
        /// </summary>
        private DataDictionaryAssistantField Field_wps_erper()
        {
            DataDictionaryAssistantField returnField = new DataDictionaryAssistantField("wps_erper", "ER Cont Val or Perc", "ER Cont Val or Perc", FieldDataTypes.Monetary);

            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "Undefined", "Undefined", "Undefined"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Percentage", "Percentage", "Percentage"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Amount", "Amount", "Amount"));

            return returnField;
        }
        /// <summary>
        /// Only two codes, 0 and 1, are listed, so any other stored value has no shortlist label.
        /// </summary>
        private DataDictionaryAssistantField Field_wps_holdc()
        {
            DataDictionaryAssistantField returnField = new DataDictionaryAssistantField("wps_holdc", "Hold onto Contribs.", "Hold onto Contribs.", FieldDataTypes.Monetary);

            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "No", "No", "No"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Yes", "Yes", "Yes"));

            return returnField;
        }
        /// <summary>
        /// Codes run 1 to 3 with no 0 entry. A stored 0 therefore finds no matching shortlist
        /// value, unlike the 0-based fields above.
        /// </summary>
        private DataDictionaryAssistantField Field_wps_opert()
        {
            DataDictionaryAssistantField returnField = new DataDictionaryAssistantField("wps_opert", "Scheme Operation", "Scheme Operation", FieldDataTypes.Monetary);

            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Unspec", "Unspec", "Unspec"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Persnl", "Persnl", "Persnl"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Occup", "Occup", "Occup"));

            return returnField;
        }
        /// <summary>
        /// Another 1-based field with three choices. Its codes match wps_opert in range only, and
        /// the two lists carry different labels.
        /// </summary>
        private DataDictionaryAssistantField Field_wps_prvdr()
        {
            DataDictionaryAssistantField returnField = new DataDictionaryAssistantField("wps_prvdr", "Provider Link", "Provider Link", FieldDataTypes.Monetary);

            // Code 1 has the same label as code 1 of wps_opert, but the entries are separate
            // objects tied to their own field.
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Unspec", "Unspec", "Unspec"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Nest", "Nest", "Nest"));
            returnField.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "Origo", "Origo", "Origo"));

            return returnField;
        }
    }
}
