/*
 * Describes one company-database table to the data dictionary: its fixed module and caption, its
 * column list and the joins that link it to other tables. The owning database is passed in at
 * construction, and joins are pushed in afterwards through AddJoin. The column list is built on
 * the first read of Fields and then kept for the life of the object. ParentJoins and ChildJoins
 * are both filtered views of the one join list, split by whether this instance is on the child or
 * the parent side of each join.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class FtrexTableModel : IDataDictionaryTable
    {
        #region Fields

        /// <summary>
        /// Null until Fields is first read. InitialiseFieldList then fills it once, and every later
        /// read reuses the same list.
        /// </summary>
        private List<IDataDictionaryField> _fields;

        #endregion

        #region Private variables

            /// <summary>
            /// Owning database, set only by the constructor and returned unchanged by the Database
            /// property. The constructor does not check it for null.
            /// </summary>
            IDataDictionaryDatabase _database = null;

            /// <summary>
            /// Every join registered through AddJoin, in the order added, with no check for
            /// duplicates. Joins, ParentJoins and ChildJoins all read from this one list.
            /// </summary>
            List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        #endregion

        #region Constructor

            /// <summary>
            /// Internal, so only code inside this assembly can create the table model and tie it to
            /// its database.
            /// </summary>
            internal FtrexTableModel(IDataDictionaryDatabase parentDatabase)
            {
                _database = parentDatabase;
            }

        #endregion

        #region Internal methods

            /// <summary>
            /// Appends a join without checking which side this table is on. The join is counted in
            /// ParentJoins or ChildJoins only when its ChildTable or ParentTable is this exact
            /// instance. Adding the same join twice makes it appear twice in every join view.
            /// </summary>
            internal void AddJoin(IDataDictionaryJoin join)
            {
                _joins.Add(join);
            }

        #endregion

        #region IDataDictionaryTable Properties

                /// <summary>
                /// Returns the database given to the constructor, with no copy or lookup.
                /// </summary>
                IDataDictionaryDatabase IDataDictionaryTable.Database => _database;

                /// <summary>
                /// Returns the live list itself, so joins added later through AddJoin show up in a
                /// collection already handed out. ParentJoins and ChildJoins instead return
                /// snapshots.
                /// </summary>
                IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins => _joins;

                /// <summary>
                /// The module name, short code, caption and table name below are constants,
                /// identical for every instance.
                /// </summary>
                string IDataDictionaryTable.Module => "Fixed Assets";

                string IDataDictionaryTable.ModuleShortCode => "F";

                string IDataDictionaryTable.Caption => "Transactions Extra";

                string IDataDictionaryTable.TableName => "ftrex";

                /// <summary>
                /// Both availability flags report true for every instance.
                /// </summary>
                bool IDataDictionaryTable.IsAvailableInXRL => true;

                bool IDataDictionaryTable.IsAvailableInReportingServices => true;

        #endregion

        #region IDataDictionaryTable Methods

            /// <summary>
            /// Declared public rather than as an explicit interface member, so it can be read
            /// directly on a FtrexTableModel reference.
            /// </summary>
            public IReadOnlyCollection<IDataDictionaryField> Fields
            {
                get
                {
                    // The first read creates all field definitions and stores them in _fields, and
                    // every later read skips the build.
                    if (_fields == null)
                        InitialiseFieldList();

                    // AsReadOnly wraps the cached list in a new read-only view on each read.
                    // Callers cannot add or remove fields, but they all share the same field
                    // objects.
                    return _fields.AsReadOnly();
                }
            }

            /// <summary>
            /// Joins in which this table is the child side. The == on the interface type compares
            /// references, so only joins pointing at this very instance match. ToList copies the
            /// matches, so the result is a snapshot that does not change when AddJoin is called
            /// afterwards. If no join matches, the result is an empty collection.
            /// </summary>
            IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins => _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); 

            /// <summary>
            /// Mirror of ParentJoins for joins where this table is the parent side. A join whose
            /// parent and child are both this instance appears in both collections.
            /// </summary>
            IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins => _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();

        #endregion

        #region Private methods

            /// <summary>
            /// Builds the field list in column-name order: datecreated and datemodified, then the
            /// fd_ columns, then the fr_ columns, then id and state, 62 entries in all. Fields with
            /// shortlists come from the helper methods below at their alphabetical slots. The order
            /// of the Add calls is the order callers see through Fields.
            /// </summary>
            private void InitialiseFieldList()
            {

                _fields = new List<IDataDictionaryField>();

                // Each plain field takes the column name, two text labels (here always equal) and
                // a FieldDataTypes value that sets its type.
                _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.DateTime));

                _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.DateTime));

                _fields.Add(new DataDictionaryAssistantField("fd_catg", "Dif Category", "Dif Category", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fd_curcost", "Dif Current Cost", "Dif Current Cost", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_curnbv", "Dif NBV Current", "Dif NBV Current", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_dep1st", "Dif First Per Depr", "Dif First Per Depr", FieldDataTypes.YesNo));

                _fields.Add(new DataDictionaryAssistantField("fd_depfull", "Dif Full Period Depr", "Dif Full Period Depr", FieldDataTypes.YesNo));

                _fields.Add(new DataDictionaryAssistantField("fd_deplst", "Dif Disp Period Dep", "Dif Disp Period Dep", FieldDataTypes.YesNo));

                // fd_depmeth carries a code shortlist, so it is built by its own helper rather
                // than inline.
                _fields.Add(Field_fd_depmeth());

                _fields.Add(new DataDictionaryAssistantField("fd_deprate", "Dif Depr Rate", "Dif Depr Rate", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_deprtd", "Dif Depr TD", "Dif Depr TD", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_deprtp", "Dif Depr TP", "Dif Depr TP", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_deprty", "Dif Depr TY", "Dif Depr TY", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_explife", "Dif Expected Life", "Dif Expected Life", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_insrval", "Dif Insurance Val", "Dif Insurance Val", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_nlca", "Dif NL Cost A/C", "Dif NL Cost A/C", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fd_nlda", "Dif Disp Adj A/C", "Dif Disp Adj A/C", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fd_nldp", "Dif Depr TP A/C", "Dif Depr TP A/C", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fd_nldt", "Dif Accm Depr A/C", "Dif Accm Depr A/C", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fd_remlife", "Dif Remaining Life", "Dif Remaining Life", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fd_resdval", "Dif Resd Value", "Dif Resd Value", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_asset", "Asset", "Asset", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_author", "Authority", "Authority", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_backdat", "Back Date Override", "Back Date Override", FieldDataTypes.YesNo));

                _fields.Add(new DataDictionaryAssistantField("fr_catg", "Org Category", "Org Category", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_curcost", "Org Current Cost", "Org Current Cost", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_curnbv", "Org NBV Current", "Org NBV Current", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_dep1st", "Org 1st Period Depr", "Org 1st Period Depr", FieldDataTypes.YesNo));

                _fields.Add(new DataDictionaryAssistantField("fr_depfull", "Org Full Per Depr", "Org Full Per Depr", FieldDataTypes.YesNo));

                _fields.Add(new DataDictionaryAssistantField("fr_deplst", "Org Disp Month Depr", "Org Disp Month Depr", FieldDataTypes.YesNo));

                // fr_depmeth is built by its helper for the same reason.
                _fields.Add(Field_fr_depmeth());

                _fields.Add(new DataDictionaryAssistantField("fr_depper", "Org Period Depr.", "Org Period Depr.", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_deprate", "Org Depr Rate", "Org Depr Rate", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_deprst", "Org Start Depr.", "Org Start Depr.", FieldDataTypes.DateTime));

                _fields.Add(new DataDictionaryAssistantField("fr_depyear", "Org Year Depr.", "Org Year Depr.", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_dispno", "Disp Number", "Disp Number", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_dspacc", "Sales Account", "Sales Account", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_dspdepr", "Depr. Disposal TD.", "Depr. Disposal TD.", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_dspinv", "Disp Inv No.", "Disp Inv No.", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_dspinvd", "Disp Inv Date", "Disp Inv Date", FieldDataTypes.DateTime));

                _fields.Add(new DataDictionaryAssistantField("fr_dspname", "Sold To", "Sold To", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_dsptype", "Disposal Type", "Disposal Type", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_dspval", "Disposal Proceeds", "Disposal Proceeds", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_explife", "Org Expected Life", "Org Expected Life", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_insrval", "Org Insurance Value", "Org Insurance Value", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_inter", "Inter Group", "Inter Group", FieldDataTypes.YesNo));

                _fields.Add(new DataDictionaryAssistantField("fr_nlalloc", "Update Alloc Nominal", "Update Alloc Nominal", FieldDataTypes.YesNo));

                _fields.Add(new DataDictionaryAssistantField("fr_nlca", "Org Orig Cost A/C", "Org Orig Cost A/C", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_nlda", "Org Disp Adj A/C", "Org Disp Adj A/C", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_nldt", "Org Depr TD A/C", "Org Depr TD A/C", FieldDataTypes.Text));

                _fields.Add(new DataDictionaryAssistantField("fr_orgqty", "Org Quantity", "Org Quantity", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_period", "Period", "Period", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_proloss", "Profit or Loss Amnt", "Profit or Loss Amnt", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_pstjrnl", "Post Nominal Journal", "Post Nominal Journal", FieldDataTypes.YesNo));

                _fields.Add(new DataDictionaryAssistantField("fr_remlife", "Org Remaining Life", "Org Remaining Life", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_resdval", "Org Residual Value", "Org Residual Value", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_revalue", "Revalue Amount TD", "Revalue Amount TD", FieldDataTypes.Currency));

                _fields.Add(new DataDictionaryAssistantField("fr_sub", "Sub Asset", "Sub Asset", FieldDataTypes.Text));

                // fr_type is built by a helper because it carries a shortlist of single-letter
                // codes.
                _fields.Add(Field_fr_type());

                _fields.Add(new DataDictionaryAssistantField("fr_year", "Year", "Year", FieldDataTypes.Currency));

                // id uses FieldDataTypes.ReadOnly and the following state column uses RowState.
                // They are the only two entries with these types.
                _fields.Add(new DataDictionaryAssistantField("id", "Id", "Id", FieldDataTypes.ReadOnly));

                _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.RowState));

            }

            /// <summary>
            /// Creates the fd_depmeth field and attaches six shortlist entries with codes "0" to
            /// "5", added in code order. Each entry holds the stored code, an identifier-style name
            /// and two labels. Field_fr_depmeth builds the same six entries for fr_depmeth. A
            /// change to one list needs the same change in the other to keep the two columns
            /// matching.
            /// </summary>
            private DataDictionaryAssistantField Field_fd_depmeth()
            {
                DataDictionaryAssistantField result = new DataDictionaryAssistantField("fd_depmeth", "Dif Depr Method", "Dif Depr Method", FieldDataTypes.Currency);
            
                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NotSet", "Not set", "Not set"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "StraightLinePercentage", "Straight Line Percentage", "Straight Line Percentage"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "StraightLineAmount", "Straight Line Amount", "Straight Line Amount"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "ReducingBalance", "Reducing Balanceance", "Reducing Balanceance"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "ImmediateWriteDown", "Immediate Write Down", "Immediate Write Down"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "ManualPerPeriod", "Manual Per Period", "Manual Per Period"));

                return result;
            }

            /// <summary>
            /// Same shortlist as Field_fd_depmeth, applied to the fr_depmeth column. Only the
            /// column name and labels differ.
            /// </summary>
            private DataDictionaryAssistantField Field_fr_depmeth()
            {
                DataDictionaryAssistantField result = new DataDictionaryAssistantField("fr_depmeth", "Org Depr Method", "Org Depr Method", FieldDataTypes.Currency);
            
                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NotSet", "Not set", "Not set"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "StraightLinePercentage", "Straight Line Percentage", "Straight Line Percentage"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "StraightLineAmount", "Straight Line Amount", "Straight Line Amount"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "ReducingBalance", "Reducing Balanceance", "Reducing Balanceance"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "ImmediateWriteDown", "Immediate Write Down", "Immediate Write Down"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "ManualPerPeriod", "Manual Per Period", "Manual Per Period"));

                return result;
            }

            /// <summary>
            /// Builds fr_type, a Text field, unlike the two depreciation-method fields. Its
            /// shortlist maps single-letter codes to transaction kinds, ten entries added in
            /// alphabetical order of code from "A" to "Y". For example, a stored "S" matches the
            /// entry named Disposal and a stored "T" matches Transfer. Each call returns a new
            /// field instance, and InitialiseFieldList calls it once per table.
            /// </summary>
            private DataDictionaryAssistantField Field_fr_type()
            {
                DataDictionaryAssistantField result = new DataDictionaryAssistantField("fr_type", "Type", "Type", FieldDataTypes.Text);
            
                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("A", "Addition", "Addition", "Addition"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "DepreciationAllocation", "Depreciation Allocation", "Depreciation Allocation"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("E", "DeprAllocationOnDisposedOrPrevYrAdj", "Depr. Allocation on Disposed or Prev Year Adj", "Depr. Allocation on Disposed or Prev Year Adj"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Renumber", "Renumber", "Renumber"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("O", "Override", "Override", "Override"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("P", "PeriodDepreciation", "Period Depreciation", "Period Depreciation"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("R", "Revalue", "Revalue", "Revalue"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("S", "Disposal", "Disposal", "Disposal"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("T", "Transfer", "Transfer", "Transfer"));

                result.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("Y", "PreviousYrAdj", "Previous Year Adj", "Previous Year Adj"));

                return result;
            }

        #endregion
    }

}
