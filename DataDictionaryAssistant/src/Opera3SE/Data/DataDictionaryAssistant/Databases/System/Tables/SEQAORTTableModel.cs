/*
 * Describes one database table for a data dictionary. Fixed metadata (module, short code, caption,
 * table name and two availability flags) comes from explicit interface members. The field list is
 * built lazily on the first read of Fields by InitialiseFieldList, which adds plain fields and two
 * fields with shortlists built by helper methods. Joins are added from outside after construction
 * and kept in one list. ParentJoins and ChildJoins filter that list by whether this instance is
 * the child or the parent side of each join.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.SystemDb.Tables
{
    /// <summary>
    /// Table definition class for SeqaortTableModel. Models the seqaort table - Payroll AO Rates.;
    /// </summary>
    public class SeqaortTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the list built by InitialiseFieldList,
        /// which is reused on every later read.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Assigned only by the constructor, so Database returns whatever instance was passed in,
        /// including null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Created eagerly so that AddJoin, Joins, ParentJoins and ChildJoins all work before any
        /// join exists; with no joins they return empty collections.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// SeqaortTableModel constructor
        /// </summary>
        internal SeqaortTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Stored without a null check.
            _database = parentDatabase;
        }

        /// <summary>
        /// Adds the specified join to the list of joins for the parent table
        /// </summary>
        /// <param name="join"></param>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            // There is no duplicate check, so a join added twice appears twice in Joins and in
            // whichever filtered list it matches.
            _joins.Add(join);
        }

        /// <summary>
        /// Returns an instance of the parent database for this table
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            // Explicit interface implementation, so this is reachable only through an
            // IDataDictionaryTable reference.
            get { return _database; }
        }

        /// <summary>
        /// Returns a collection of the joins for this table specified in the dictionary assistant. Use ParentJoins and
        /// ChildJoins to access the parent and child joins respectively.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            // Returns the live list typed as a read-only collection, so callers see joins added
            // later through AddJoin.
            get { return _joins; }
        }

        /// <summary>
        /// The module (as in Opera) where the table lives
        /// </summary>
        string IDataDictionaryTable.Module
        {
            get
            {
                // Module and ModuleShortCode are fixed strings; "System" pairs with the short code
                // "Y".
                return "System";
            }
        }

        /// <summary>
        /// The short code of the module where the table lives
        /// </summary>
        string IDataDictionaryTable.ModuleShortCode
        {
            get
            {
                return "Y";
            }
        }

        /// <summary>
        /// The friendly name of the table as specified in the dictionary asisstant.
        /// </summary>
        string IDataDictionaryTable.Caption
        {
            get { return "Payroll AO Rates"; }
        }

            /// <summary>
            ///  Returns the name of the database table being modelled by this instance.
            /// </summary>
        string IDataDictionaryTable.TableName
        {
            get { return "seqaort"; }
        }

        /// <summary>
        /// Hard-coded to false, as is IsAvailableInReportingServices below.
        /// </summary>
        bool IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a read-only collection of the current fields in this table.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // The list is built on the first access. There is no locking, so two threads
                // making the first read at the same time could each build a list.
                if(_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the same list. Callers cannot add to it, but each read returns
                // a new wrapper over the cached list.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Returns the list of parent joins for this table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            // A join in which this instance is the ChildTable leads to this table's parent. The
            // comparison is by reference, and ToList takes a snapshot, so joins added afterwards
            // need a new read.
            get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Returns the list of child joins for this table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            // This is the mirror of ParentJoins. A join whose ParentTable and ChildTable are both
            // this instance would appear in both lists.
            get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// The order of the Add calls sets the order of Fields. The columns are added
        /// alphabetically by name, and the two helper-built fields are slotted into their
        /// alphabetical places.
        /// </summary>
        void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();
            
             _fields.Add(new DataDictionaryAssistantField("datecreated","Date created" ,"Date created", FieldDataTypes.Date));
            
             _fields.Add(new DataDictionaryAssistantField("datemodified","Date modified" ,"Date modified", FieldDataTypes.Date));
            
             // The id column is the only LongInteger field; the audit columns datecreated and
             // datemodified are plain Date fields.
             _fields.Add(new DataDictionaryAssistantField("id","Unique ID" ,"Unique ID", FieldDataTypes.LongInteger));
            
             _fields.Add(new DataDictionaryAssistantField("state","State" ,"State", FieldDataTypes.MemoText));
            
             _fields.Add(new DataDictionaryAssistantField("war_band","Upper Bandwidth Amount" ,"Upper Bandwidth Amount", FieldDataTypes.Number));
            
             _fields.Add(new DataDictionaryAssistantField("war_fromdt","Date From Which Rate Applies" ,"Date From Which Rate Applies", FieldDataTypes.Date));
            
             _fields.Add(new DataDictionaryAssistantField("war_min","Min. Deduction Amount" ,"Min. Deduction Amount", FieldDataTypes.Number));
            
            // war_payfrq needs a shortlist, so it comes from a helper instead of a direct
            // constructor call.
            _fields.Add(Field_war_payfrq());

            
             _fields.Add(new DataDictionaryAssistantField("war_rate","Rate" ,"Rate", FieldDataTypes.Number));
            
             _fields.Add(new DataDictionaryAssistantField("war_rmdr","Remainder for Bandwidth" ,"Remainder for Bandwidth", FieldDataTypes.Number));
            
             _fields.Add(new DataDictionaryAssistantField("war_rtperc","Rate Percent Ind" ,"Rate Percent Ind", FieldDataTypes.Logical));
            
             _fields.Add(new DataDictionaryAssistantField("war_todt","Date To Which Rate Applies" ,"Date To Which Rate Applies", FieldDataTypes.Date));
            
            // war_type is built the same way, with its shortlist of order types.
            _fields.Add(Field_war_type());

            
             _fields.Add(new DataDictionaryAssistantField("war_usebnd","Use Bandwidth Earn" ,"Use Bandwidth Earn", FieldDataTypes.Logical));
            

        }    
            /// <summary>
            /// Builds the pay frequency column as a Char field whose allowed codes are the single
            /// letters D, M and W, for Daily, Monthly and Weekly.
            /// </summary>
            DataDictionaryAssistantField Field_war_payfrq()
            {
                DataDictionaryAssistantField field = new DataDictionaryAssistantField("war_payfrq", "Pay Frequency","Pay Frequency", FieldDataTypes.Char);

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("D", "Daily" ,"Daily",
                                "Daily"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("M", "Monthly" ,"Monthly",
                                "Monthly"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("W", "Weekly" ,"Weekly",
                                "Weekly"));

                                        // The caller adds the returned field to _fields; the
                                        // helper itself does not touch the list.
                                        return field;
            }
            /// <summary>
            /// Builds the order type column as a Number field with ten shortlist entries whose
            /// codes run from "1" to "10" in the order they are added.
            /// </summary>
            DataDictionaryAssistantField Field_war_type()
            {
                DataDictionaryAssistantField field = new DataDictionaryAssistantField("war_type", "Attach. Order Type","Attach. Order Type", FieldDataTypes.Number);

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "CCAEO" ,"CCAEO",
                                "CCAEO"));

                                                // The second argument is a compact form of the
                                                // caption. For example, "CCAEO/CTAEO" becomes
                                                // "CcaeoCtaeo", and "2012 DEO" becomes "DEO2012" so
                                                // that it starts with a letter.
                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "CcaeoCtaeo" ,"CCAEO/CTAEO",
                                "CCAEO/CTAEO"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "CTAEO" ,"CTAEO",
                                "CTAEO"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "EA" ,"EA",
                                "EA"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "CMA" ,"CMA",
                                "CMA"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "MCF" ,"MCF",
                                "MCF"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "DEO2012" ,"2012 DEO",
                                "2012 DEO"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "DEATable" ,"DEA Table",
                                "DEA Table"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("9", "DEAFixed" ,"DEA Fixed",
                                "DEA Fixed"));

                                                field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("10", "DEAHigher" ,"DEA Higher",
                                "DEA Higher"));

                                        // The caller adds the returned field to _fields, between
                                        // war_todt and war_usebnd.
                                        return field;
            }
    }
}
