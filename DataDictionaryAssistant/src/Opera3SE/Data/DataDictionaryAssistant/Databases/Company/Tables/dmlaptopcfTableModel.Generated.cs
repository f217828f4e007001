using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// One generated data-dictionary entry for the dmlaptopcf table, exposed only through
    /// IDataDictionaryTable apart from Fields; the parent database is fixed at construction and
    /// joins are attached afterwards with AddJoin.
    /// </summary>
    public class DmlaptopcfTableModel : IDataDictionaryTable
    {
        #region IDataDictionaryTable Members
    
        List<IDataDictionaryField> _fields;

        IDataDictionaryDatabase _database = null;
        IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

        readonly List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

        #endregion

        internal DmlaptopcfTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }
     
        /// <summary>
        /// Joins are not checked for duplicates or for referring to this table, so adding the same
        /// join twice makes it appear twice in ParentJoins or ChildJoins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }
    
        /// <summary>
        /// Gets the module.
        /// </summary>
        /// <value>The module.</value>
        string IDataDictionaryTable.Module => "Sales Pipeline Management";
        /// <summary>
        /// Gets the module short code.
        /// </summary>
        /// <value>The module short code.</value>
        string IDataDictionaryTable.ModuleShortCode => "X";
        /// <summary>
        /// Gets the name of the caption.
        /// </summary>
        /// <value>The name of the caption.</value>
        string IDataDictionaryTable.Caption => "Remote Set Options";    /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        string IDataDictionaryTable.TableName => "dmlaptopcf";
        /// <summary>
        /// Gets whether the table is available in XRL
        /// </summary>
        /// <value>true if the table is available, false otherwise.</value>
        bool IDataDictionaryTable.IsAvailableInXRL => true;
        
        /// <summary>
        /// Gets whether the table is available in Reporting Services
        /// </summary>
        /// <value>true if the table is available, false otherwise.</value>
        bool IDataDictionaryTable.IsAvailableInReportingServices => true;
    
        /// <summary>
        /// Gets the fields.
        /// </summary>
        /// <value>The fields.</value>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The field list is built lazily on first read and then reused; the check is not
                // locked, so two threads reading at once may each build a list, with the last one
                // kept.
                if(_fields == null)
                    InitialiseFieldList();
                    
                // The wrapper is read-only, but it views the cached list directly rather than a
                // copy.
                return _fields.AsReadOnly();
            }
        }
        /// <summary>
        /// Gets the parent joins.
        /// </summary>
        /// <value>The parent joins.</value>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // A join whose child is this table is a parent join, so the filter tests
                // ChildTable rather than ParentTable; swapping the two would return the opposite
                // set.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }
        /// <summary>
        /// Gets the child joins.
        /// </summary>
        /// <value>The child joins.</value>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins: joins where this table is the parent. A self-join would
                // satisfy both filters and appear in both collections. Each call builds a fresh
                // list, so results do not track later AddJoin calls.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }
        
        /// <summary>
        /// Initialises the field list.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Replaces any existing list; fields are added in alphabetical order of column name,
            // and each entry repeats its caption as both the description text and the label.
            this._fields = new List<IDataDictionaryField>();
            this._fields.Add(new DataDictionaryAssistantField("attachdt", /*Check Attachment Date Time*/"Check Attachment Date Time", "Check Attachment Date Time", FieldDataTypes.DateTime));
            // Several flag-named columns here are typed DateTime, and the created and modified
            // dates are typed Integer, so the declared type rather than the caption governs how
            // each column is read.
            this._fields.Add(new DataDictionaryAssistantField("changes", /*Changes Flag*/"Changes Flag", "Changes Flag", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField("checksum", /*Checksum Value*/"Checksum Value", "Checksum Value", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("compcrit", /*Company Selection Criteria*/"Company Selection Criteria", "Company Selection Criteria", FieldDataTypes.Memo));
            this._fields.Add(new DataDictionaryAssistantField("compdata", /*Path To Server Company Data*/"Path To Server Company Data", "Path To Server Company Data", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("contcrit", /*Contact Selection Criteria*/"Contact Selection Criteria", "Contact Selection Criteria", FieldDataTypes.Memo));
            this._fields.Add(new DataDictionaryAssistantField("datecreated", /*Date created*/"Date created", "Date created", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", /*Date modified*/"Date modified", "Date modified", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("dlallcont", /*Download All Contacts*/"Download All Contacts", "Download All Contacts", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField("dlattach", /*Download Attachments*/"Download Attachments", "Download Attachments", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField("dltasklist", /*Download Task List*/"Download Task List", "Download Task List", FieldDataTypes.DateTime));
            this._fields.Add(new DataDictionaryAssistantField("downloaded", /*Downloaded Flag*/"Downloaded Flag", "Downloaded Flag", FieldDataTypes.DateTime));
            // Id is the only NValue column in the list.
            this._fields.Add(new DataDictionaryAssistantField("id", /*Id*/"Id", "Id", FieldDataTypes.NValue));
            this._fields.Add(new DataDictionaryAssistantField("lastupdate", /*Lastest Contact Update*/"Lastest Contact Update", "Lastest Contact Update", FieldDataTypes.Time));
            this._fields.Add(new DataDictionaryAssistantField("operadata", /*Path To Server Opera II Data*/"Path To Server Opera II Data", "Path To Server Opera II Data", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("operasys", /*Path To Server Opera II System*/"Path To Server Opera II System", "Path To Server Opera II System", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("servervfp", /*Path To Server VFP*/"Path To Server VFP", "Path To Server VFP", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("sessionid", /*Unique Session Id*/"Unique Session Id", "Unique Session Id", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("state", /*State*/"State", "State", FieldDataTypes.Logical));
            this._fields.Add(new DataDictionaryAssistantField("system", /*Path To Server System*/"Path To Server System", "Path To Server System", FieldDataTypes.String));
        }
    }
}
