/*
 * Describes the pnoml table, captioned "Nominal Transfer" in the Purchase Ledger module, to the
 * data dictionary through IDataDictionaryTable. The owning database is passed in at construction,
 * and joins are registered afterwards through AddJoin. ParentJoins and ChildJoins sort those joins
 * by checking which side of each join is this instance. Field definitions are built the first time
 * Fields is read and then cached, and two of the fields carry shortlists of coded values. Apart
 * from Fields, the members are explicit interface implementations, so callers reach them only
 * through an IDataDictionaryTable reference.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{

    //	Table															pnoml
    //	Description														Nominal Transfer
    //	Joins To                                                        
    //
    //	Link type                                                Join index+    Parent field                                            Find type                  To                               Child Field                                                  
    //	====================                                  =========================    ====================                                  ===========                    ==================                        ==========================    
    //
    //	None                                                            

    public class PnomlTableModel : IDataDictionaryTable
    {
        #region Private Fields

        /// <summary>
        /// Stays null until Fields is first read; InitialiseFieldList then fills it once, and every
        /// later read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Holds every join registered through AddJoin, whichever side of the join this table is
        /// on; ParentJoins and ChildJoins filter it each time they are read.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

        /// <summary>
        /// Only code in this assembly can create the table; the database given here is what the
        /// Database property returns.
        /// </summary>
        internal PnomlTableModel(IDataDictionaryDatabase parentDatabase)
        {
            this._database = parentDatabase;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// There is no check for null or duplicates, so adding the same join twice makes it appear
        /// twice in Joins and in whichever filtered list matches it.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            this._joins.Add(join);
        }

        #endregion

        #region IDataDictionaryTable

        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return this._database; } }
        /// <summary>
        /// Returns the backing list itself typed as read-only, so joins added later also show
        /// through a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return this._joins; } }

        /// <summary>
        /// Module and ModuleShortCode are fixed constants that pair "Purchase Ledger" with "P"; the
        /// other descriptive properties below are constants as well.
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get { return "Purchase Ledger"; }
        }

        string IDataDictionaryTable.ModuleShortCode
        {
            get { return "P"; }
        }

        string IDataDictionaryTable.Caption
        {
            get { return "Nominal Transfer"; }
        }

        string IDataDictionaryTable.TableName
        {
            get { return "pnoml"; }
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
            get { return true; }
        }

        /// <summary>
        /// Public as well as satisfying the interface, so it can be read through a PnomlTableModel
        /// reference too.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The first read builds the list; each read then returns a new read-only wrapper
                // over the same cached list, so callers cannot add or remove fields.
                if (this._fields == null)
                    this.InitialiseFieldList();

                return this._fields.AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Joins where this table is the child, found by comparing references. A join with
                // ParentTable X and ChildTable this one appears here and not in ChildJoins. ToList
                // takes a snapshot, so joins added later do not appear in a collection that was
                // already returned.
                return this._joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // The mirror of ParentJoins: it returns joins where this table is the parent, also
                // as a snapshot taken at the time of the read.
                return this._joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        #endregion

        #region Private Methods

        private void InitialiseFieldList()
        {
            // Fields are added in alphabetical order of their names, from datecreated to state,
            // and this order is the order that Fields exposes.
            this._fields = new List<IDataDictionaryField>();

            this._fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Autoinc));
            this._fields.Add(new DataDictionaryAssistantField("px_cdesc", "Item description", "Item description", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_comment", "Comment", "Comment", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_date", "Date", "Date", FieldDataTypes.Date));
            // Shortlisted fields are built by helper methods but added at this point, so the
            // alphabetical order is kept.
            this._fields.Add(Field_px_done());
            this._fields.Add(new DataDictionaryAssistantField("px_fcdec", "FC.Decimal Places", "FC.Decimal Places", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("px_fcmult", "FC.Multiply", "FC.Multiply", FieldDataTypes.Boolean));
            this._fields.Add(new DataDictionaryAssistantField("px_fcrate", "Exchange Rate", "Exchange Rate", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("px_fcurr", "Currency", "Currency", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_fvalue", "Foreign Value", "Foreign Value", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("px_job", "Nominal Department", "Nominal Department", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_jrnl", "Journal Number", "Journal Number", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("px_nacnt", "Account", "Account", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_ncntr", "Cost Centre", "Cost Centre", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_nlpdate", "NL Posting Date", "NL Posting Date", FieldDataTypes.Date));
            this._fields.Add(new DataDictionaryAssistantField("px_project", "Nominal Project", "Nominal Project", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_srcco", "Source Company", "Source Company", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_tref", "Reference", "Reference", FieldDataTypes.String));
            this._fields.Add(Field_px_type());
            this._fields.Add(new DataDictionaryAssistantField("px_unique", "Unique ID", "Unique ID", FieldDataTypes.String));
            this._fields.Add(new DataDictionaryAssistantField("px_value", "Value", "Value", FieldDataTypes.Integer));
            this._fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Sysblob));
        }

        private DataDictionaryAssistantField Field_px_done()
        {
            var field = new DataDictionaryAssistantField("px_done", "Transferred", "Transferred", FieldDataTypes.String);

            // Two entries, this one and "N", share the caption "No", so two different stored codes
            // show the same label; "A" is a fourth state besides yes and no.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("", "no", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("N", "No", "No", "No"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "Yes", "Yes", "Yes"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Advanced", "Advanced", "Advanced"));

            return field;
        }

        private DataDictionaryAssistantField Field_px_type()
        {
            var field = new DataDictionaryAssistantField("px_type", "Type", "Type", FieldDataTypes.String);

            // Seven single-letter codes. The second argument is written without spaces
            // (CreditNote, BroughtForward), while the third and fourth arguments use readable
            // text, for example "C" gives "CreditNote" and "Cr.Note".
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("I", "Invoice", "Invoice", "Invoice"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("C", "CreditNote", "Cr.Note", "Cr.Note"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Adjust", "Adjust", "Adjust"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Discount", "Discount", "Discount"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "Payment", "Payment", "Payment"));
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("F", "Refund", "Refund", "Refund"));
            // Entries are added in this order, so a shortlist built from this field presumably
            // lists them this way, ending with "B".
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("B", "BroughtForward", "Brought Forward", "Brought Forward"));

            return field;
        }
    }
    #endregion
}
