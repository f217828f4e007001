/*
 * Describes the "zcontacts" table as an IDataDictionaryTable: fixed metadata strings and flags, a
 * lazily built list of 33 column definitions, and join lists. The owning database is passed to the
 * internal constructor, and joins are supplied afterwards through AddJoin. ParentJoins and
 * ChildJoins are both filtered from that one join list by comparing each join's ChildTable or
 * ParentTable against this instance. The column list is not built until Fields is first read; two
 * of its columns come from helper methods that attach shortlist values.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    public class ZcontactsTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the same list for the life of the
        /// object.
        /// </summary>
        private List<IDataDictionaryField> _fields;  
  
        /// <summary>
        /// Set only by the constructor and returned unchanged; nothing here checks it for null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;
        IDataDictionaryDatabase IDataDictionaryTable.Database { get { return _database; } }
        

        /// <summary>
        /// Only AddJoin changes this list, and it neither removes nor checks for duplicates, so
        /// adding one join twice makes it appear twice in Joins and in whichever filtered view
        /// matches it.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();
        /// <summary>
        /// Hands out the live list typed as a read-only collection, so joins added later are
        /// visible through a reference obtained earlier.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins { get { return _joins; } }
        /// <summary>
        /// Internal, so only code in the same assembly can attach joins.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join) { _joins.Add(join); }

        internal ZcontactsTableModel(IDataDictionaryDatabase parentDatabase) 
        {
            _database = parentDatabase;
        }

        string IDataDictionaryTable.Module { get { return "System"; } }
        

        string IDataDictionaryTable.ModuleShortCode { get { return "Y"; } }
        

        string IDataDictionaryTable.Caption { get { return "Contacts"; } }
        

        string IDataDictionaryTable.TableName { get { return "zcontacts"; } }
        

        bool IDataDictionaryTable.IsAvailableInXRL { get { return true; } }
        

        bool IDataDictionaryTable.IsAvailableInReportingServices { get { return true; } }
        

        /// <summary>
        /// Public, unlike the other members, which are reachable only through the interface.
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            get
            {
                // Lazy set-up: the first read builds all 33 fields, and later reads reuse that
                // list.
                if (_fields == null)
                    InitialiseFieldList();
                // Returns a read-only wrapper over the same list rather than a copy.
                return _fields.AsReadOnly();
                
            }
        }



        /// <summary>
        /// Copies matching joins into a new list on every call. A join whose ChildTable is this
        /// instance lands here, one whose ParentTable is this instance lands in ChildJoins, and a
        /// join with both ends on this instance lands in both.
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins { get { return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly(); } }
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins { get { return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly(); } }        
        /// <summary>
        /// Fields are added in alphabetical order of column name, so Fields lists them from
        /// datecreated to zc_title.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new List<IDataDictionaryField>();

            
            _fields.Add(new DataDictionaryAssistantField("datecreated", @"Date created", @"Date created", FieldDataTypes.Date));
            

            
            _fields.Add(new DataDictionaryAssistantField("datemodified", @"Date modified", @"Date modified", FieldDataTypes.Date));
            

            
            _fields.Add(new DataDictionaryAssistantField("id", @"Unique Id", @"Unique Id", FieldDataTypes.Integer));
            

            
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", @"Amended Creation Date", @"Amended Creation Date", FieldDataTypes.Date));
            

            
            // The time columns use Char, while their matching date columns use Date.
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", @"Amended Creation Time", @"Amended Creation Time", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", @"Amended User", @"Amended User", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("sq_date", @"Creation Date", @"Creation Date", FieldDataTypes.Date));
            

            
            _fields.Add(new DataDictionaryAssistantField("sq_time", @"Creation Time", @"Creation Time", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("sq_user", @"User", @"User", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("state", @"State", @"State", FieldDataTypes.Logic));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_account", @"Account", @"Account", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_allwfax", @"Allow Fax", @"Allow Fax", FieldDataTypes.MemoText));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_allwmal", @"Allow eMail", @"Allow eMail", FieldDataTypes.MemoText));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_allwmob", @"Allow Mobile", @"Allow Mobile", FieldDataTypes.MemoText));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_allwph", @"Allow Phone", @"Allow Phone", FieldDataTypes.MemoText));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_attr1", @"Attribute 1", @"Attribute 1", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_attr2", @"Attribute 2", @"Attribute 2", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_attr3", @"Attribute 3", @"Attribute 3", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_attr4", @"Attribute 4", @"Attribute 4", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_attr5", @"Attribute 5", @"Attribute 5", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_attr6", @"Attribute 6", @"Attribute 6", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_contact", @"Salutation", @"Salutation", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_dob", @"Date of Birth", @"Date of Birth", FieldDataTypes.Date));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_email", @"Email", @"Email", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_fax", @"Fax", @"Fax", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_fornam", @"Forename", @"Forename", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_mobile", @"Mobile", @"Mobile", FieldDataTypes.Char));
            

            
            // Built by a helper because this column also needs shortlist values.
            _fields.Add(Field_zc_module());
            

            
            _fields.Add(Field_zc_optcont());
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_phone", @"Phone", @"Phone", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_pos", @"Position", @"Position", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_surname", @"Surname", @"Surname", FieldDataTypes.Char));
            

            
            _fields.Add(new DataDictionaryAssistantField("zc_title", @"Title", @"Title", FieldDataTypes.Char));
                        
        }

        /// <summary>
        /// Returns a new Char column named zc_module with two shortlist entries, stored codes "P"
        /// and "S". It is called once, while the field list is being built.
        /// </summary>
        private DataDictionaryAssistantField Field_zc_module()
        {
            var field = new DataDictionaryAssistantField("zc_module", @"Ledger", @"Ledger", FieldDataTypes.Char);
            
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"P", @"Purchase", @"Purchase", @"Purchase"));


            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"S", @"Sales", @"Sales", @"Sales"));


            return field;
        }

        private DataDictionaryAssistantField Field_zc_optcont()
        {
            // The column type is Numeric, yet its shortlist codes are passed as the strings "1",
            // "2" and "3".
            var field = new DataDictionaryAssistantField("zc_optcont", @"Contact Option", @"Contact Option", FieldDataTypes.Numeric);
            
            // The second argument has no spaces, and the third and fourth repeat the spaced
            // caption.
            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"1", @"AccountsContact", @"Accounts Contact", @"Accounts Contact"));


            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"2", @"OrderContact", @"Order Contact", @"Order Contact"));


            field.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue(@"3", @"OtherContact", @"Other Contact", @"Other Contact"));


            return field;
        }

    }
}
