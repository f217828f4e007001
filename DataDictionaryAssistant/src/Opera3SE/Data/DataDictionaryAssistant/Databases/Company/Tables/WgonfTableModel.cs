/*
 * Describes the payroll table wgonf to the data dictionary. Fixed facts such as module, caption,
 * table name and reporting flags come from explicit interface members, while fields and joins are
 * held in lists. The field list is built only on the first read of Fields and then reused. Joins
 * start empty and are added later through AddJoin by code in the same assembly. ParentJoins and
 * ChildJoins then split that one list by which side of each join this table stands on. The table
 * reports itself as unavailable to both XRL and Reporting Services.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company;


namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class WgonfTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, when InitialiseFieldList fills it, so the field
        /// objects are created once per table instance.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join this table takes part in, on either side. The list is never replaced,
        /// and Joins hands out this list itself, so later AddJoin calls show through it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        internal WgonfTableModel(IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Nothing here checks for duplicates or whether this table is on either side of the join.
        /// Adding the same join twice makes it appear twice in Joins and in the filtered lists.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get { return _database; }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }
        string IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }
        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }
        string IDataDictionaryTable.Caption
        {
            get { return "Group Online Filing"; }
        }
        string IDataDictionaryTable.TableName
        {
            get { return "wgonf"; }
        }
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }
        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }
        /// <summary>
        /// Unlike the other interface members, this one is public rather than explicit. The first
        /// read triggers the one-time build, and each read returns a fresh read-only wrapper over
        /// the same list.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null) InitialiseFieldList();
                return _fields.AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the joins whose child side is this instance and copies them into a new
                // list. The result is a snapshot that later AddJoin calls do not change. A join
                // with this table on both sides appears both here and in ChildJoins.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirror of ParentJoins that keeps the joins in which this table is the parent.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        private void InitialiseFieldList()
        {
            // The order of these calls is the order callers see in Fields. Every column except
            // wgo_latersn is plain with no shortlist; that one comes from a separate builder.
            _fields = new List<IDataDictionaryField>();
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.AutoInc));
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Memo));
            _fields.Add(new DataDictionaryAssistantField("wgo_1fpsd", "1st FPS Date", "1st FPS Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wgo_1fpsst", "1st FPS Status", "1st FPS Status", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wgo_1fpst", "1st FPS Time", "1st FPS Time", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wgo_easd", "EAS Date", "EAS Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wgo_easp", "EAS Period", "EAS Period", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wgo_easst", "EAS Status", "EAS Status", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wgo_east", "EAS Time", "EAS Time", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wgo_fpsd", "FPS Date", "FPS Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wgo_fpsp", "FPS Period", "FPS Period", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wgo_fpsst", "FPS Status", "FPS Status", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wgo_fpst", "FPS Time", "FPS Time", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wgo_group", "Group Code", "Group Code", FieldDataTypes.Numeric));
            _fields.Add(Field_wgo_latersn());
            _fields.Add(new DataDictionaryAssistantField("wgo_nvrd", "NVR Date", "NVR Date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wgo_nvrp", "NVR Period", "NVR Period", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wgo_nvrst", "NVR Status", "NVR Status", FieldDataTypes.String));
            _fields.Add(new DataDictionaryAssistantField("wgo_nvrt", "NVR Time", "NVR Time", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wgo_prfpsd", "Prior year FPS date", "Prior year FPS date", FieldDataTypes.Date));
            _fields.Add(new DataDictionaryAssistantField("wgo_prfpst", "Prior year FPS time", "Prior year FPS time", FieldDataTypes.Numeric));
            _fields.Add(new DataDictionaryAssistantField("wgo_prfpsy", "Prior year FPS tax year", "Prior year FPS tax year", FieldDataTypes.Numeric));
        }


        private DataDictionaryAssistantField Field_wgo_latersn()
        {
            // The Late PAYE Reason column is a string whose shortlist holds the entries added
            // below: one with an empty code, then the letters A to H.
            var ret = new DataDictionaryAssistantField("wgo_latersn", "Late PAYE Reason", "Late PAYE Reason", FieldDataTypes.String);
            // Each shortlist entry passes the stored code first, then a name in PascalCase, and
            // then the same label twice. The other eight entries follow the same pattern.
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "NotApplicable", " Not Applicable", " Not Applicable"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "NotionalPaymentToExpat", "Notional payment (to expat)", "Notional payment (to expat)"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "NotionalPaymentSecurity", "Notional payment (security)", "Notional payment (security)"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "NotionalPaymentOther", "Notional payment (other)", "Notional payment (other)"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "PaymClass1NICButP11DP9DTax", "Paym Class 1 NIC but P11D/P9D tax", "Paym Class 1 NIC but P11D/P9D tax"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "NoReqForDedWorkSheet", "No req. for ded. work. Sheet", "No req. for ded. work. Sheet"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "ImpracticalToReportOnTheDay", "Impractical to report on the day", "Impractical to report on the day"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("G", "ReasonableExcuse", "Reasonable excuse", "Reasonable excuse"));
            ret.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("H", "CorrectionToEarlierSubmission", "Correction to earlier submission", "Correction to earlier submission"));
            return ret;
        }


    }
}
