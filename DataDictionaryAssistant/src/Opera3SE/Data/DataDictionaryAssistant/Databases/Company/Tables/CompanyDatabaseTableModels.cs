/*
 * Three data dictionary table models, one per table (vlook, wbank and wcarp), each returning fixed
 * metadata through IDataDictionaryTable: module, caption, table name, availability flags and a
 * field list. Each model keeps the database passed to its constructor and a list of joins. Joins
 * arrive through AddJoin, and ParentJoins and ChildJoins split that list by whether this model is
 * the child or the parent side of the join. Fields are built on the first read of Fields and
 * reused after that. Joins should be added before ParentJoins or ChildJoins are read, because
 * those two take a copy of the list at the moment they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Describes the vlook table. Every interface member except Fields is implemented explicitly,
    /// so code needs an IDataDictionaryTable reference to read Module, Caption, TableName, Joins
    /// and the other metadata.
    /// </summary>
    public class VlookTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        /// <summary>
        /// Stays null until Fields is first read, then holds the list built by InitialiseFieldList
        /// for the life of the instance.
        /// </summary>
        private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;
        /// <summary>
        /// Set only by the constructor and handed back unchanged by the Database property.
        /// </summary>
        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        /// <summary>
        /// Starts empty and grows only through AddJoin; nothing in this class removes entries.
        /// </summary>
        private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();
        /// <summary>
        /// Internal, so only code in this assembly can create the model. parentDatabase is stored
        /// as given with no null check, so a null here comes back out of Database.
        /// </summary>
        internal VlookTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends with no duplicate check. A join added twice shows up twice in Joins and in the
        /// matching ParentJoins or ChildJoins result.
        /// </summary>
        internal void AddJoin(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        /// <summary>
        /// Returns the object passed to the constructor.
        /// </summary>
        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        /// <summary>
        /// Returns the live list itself rather than a copy, so joins added later through AddJoin
        /// are visible through a reference obtained earlier.
        /// </summary>
        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Module and ModuleShortCode are fixed strings. Here the short code "V" is the upper-case
        /// first letter of the table name "vlook".
        /// </summary>
        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get { return "Import Export"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
        {
            get { return "V"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            get { return "Lookups"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return "vlook"; }
        }

        /// <summary>
        /// vlook is flagged as available both in XRL and in Reporting Services, the same as wbank
        /// and unlike wcarp.
        /// </summary>
        bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// The only publicly visible member. The first read builds the list, and later reads reuse
        /// it.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                // The null check makes the build happen once per instance, and the same field
                // objects are returned on every later read.
                if (_fields == null)
                    InitialiseFieldList();

                // AsReadOnly wraps the existing list without copying it. Callers get a new wrapper
                // each time, but every wrapper shows the same field objects, and none of them can
                // be used to add or remove entries.
                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Keeps the joins in which this instance is the ChildTable, that is, the joins that point
        /// up to a parent of vlook. ToList copies the matches at call time, so later AddJoin calls
        /// do not change a collection already returned. A join whose parent and child are both this
        /// instance appears here and in ChildJoins.
        /// </summary>
        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// The mirror of ParentJoins: keeps joins whose ParentTable is this instance, copied at
        /// call time. With no joins added, both properties return empty collections rather than
        /// null.
        /// </summary>
        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Fields are added in alphabetical order of column name (datecreated, datemodified, id,
        /// lk_code, lk_desc, lk_type, state), and Fields exposes them in this same order. lk_type
        /// is built by a helper because it also carries shortlist values, and it is inserted at its
        /// alphabetical place.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();

            // Each field takes the column name, two display texts (identical in every field here)
            // and a FieldDataTypes value. In this file, dates use dtDate, id uses dtReal, state
            // uses dtMemo and text columns use dtChar.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtDate));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtDate));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtReal));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("lk_code", "Code", "Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("lk_desc", "Description", "Description", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            // Passes in the fully built lk_type field, with its three shortlist values already
            // attached.
            _fields.Add(Field_lk_type());
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtMemo));
        }

        /// <summary>
        /// Builds the lk_type character field and attaches the fixed list of values it can hold.
        /// </summary>
        private Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField Field_lk_type()
        {
            // Same four-argument form as the plain fields in InitialiseFieldList. The shortlist
            // values are added after construction.
            Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField _Field_lk_type = new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("lk_type", "Type", "Type", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar);
            // Each shortlist value takes a one-letter stored code, a name without spaces and two
            // display texts. Here the codes are L, M and N, in that order, and a type of "M" is
            // shown as "Transport Mode".
            _Field_lk_type.AddShortlistValue(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistentFieldShortlistValue("L", "DeliveryTerms", "Delivery Terms", "Delivery Terms"));
            _Field_lk_type.AddShortlistValue(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistentFieldShortlistValue("M", "TransportMode", "Transport Mode", "Transport Mode"));
            _Field_lk_type.AddShortlistValue(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistentFieldShortlistValue("N", "NatureOfTransaction", "Nature of Transaction", "Nature of Transaction"));

            // Returned to InitialiseFieldList, which adds it to _fields, so the same instance is
            // reused on every later read of Fields.
            return _Field_lk_type;
        }

    }

    /// <summary>
    /// Describes the wbank table and follows the same pattern as VlookTableModel: explicit
    /// interface members, lazy fields and caller-supplied joins. No field in this table carries
    /// shortlist values, so there is no helper method.
    /// </summary>
    public class WbankTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;
        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();
        /// <summary>
        /// Stores parentDatabase unchanged, with no validation, as in the other models here.
        /// </summary>
        internal WbankTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        /// <summary>
        /// Appends without checking for duplicates. Join order is kept in Joins and in the filtered
        /// results.
        /// </summary>
        internal void AddJoin(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// wbank and wcarp both report module "Payroll" with short code "W", so the module values
        /// alone do not tell these two tables apart; TableName does.
        /// </summary>
        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        /// <summary>
        /// The display caption differs from the table name "wbank".
        /// </summary>
        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            get { return "Bank Details"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return "wbank"; }
        }

        /// <summary>
        /// Both availability flags are true for wbank.
        /// </summary>
        bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
        {
            get { return true; }
        }

        bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return true; }
        }

        /// <summary>
        /// Built on the first read as in the other models. AsReadOnly stops callers from changing
        /// the list, though the field objects themselves are shared.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Filters joins on ChildTable being this instance and copies the result, so the returned
        /// collection does not follow later AddJoin calls.
        /// </summary>
        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly(); }
        }

        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Fifteen fields in alphabetical order of column name. The four common columns
        /// (datecreated, datemodified, id, state) sort ahead of the wk_ columns because of that
        /// ordering.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtDate));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtDate));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtReal));
            // state is the only dtMemo field here.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtMemo));
            // The five address lines are separate dtChar fields numbered 1 to 5, followed in
            // alphabetical order by the bank and contact columns.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_addrs1", "Address Line 1", "Address Line 1", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_addrs2", "Address Line 2", "Address Line 2", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_addrs3", "Address Line 3", "Address Line 3", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_addrs4", "Address Line 4", "Address Line 4", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_addrs5", "Address Line 5", "Address Line 5", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_bkbrch", "Bank Branch", "Bank Branch", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_bkname", "Bank Name", "Bank Name", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            // The sort code is stored as character data (dtChar), like every other wk_ column.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_bksort", "Bank Sort Code", "Bank Sort Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_contact", "Contact", "Contact", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_pcode", "Post Code", "Post Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wk_telno", "Telephone Number", "Telephone Number", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
        }

    }

    /// <summary>
    /// Describes the wcarp table with the same structure as the other two models. It is the only
    /// model here whose XRL and Reporting Services flags are both false.
    /// </summary>
    public class WcarpTableModel : Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable
    {
        private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> _fields;
        private Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase _database = null;
        private System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> _joins = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin>();
        internal WcarpTableModel(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase parentDatabase)
        {
            _database = parentDatabase;
        }

        internal void AddJoin(Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryDatabase Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Database
        {
            get { return _database; }
        }

        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Joins
        {
            get { return _joins; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Module
        {
            get { return "Payroll"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ModuleShortCode
        {
            get { return "W"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.Caption
        {
            // The caption is a fixed display string unrelated in spelling to the table name
            // "wcarp".
            get { return "Calc. Report"; }
        }

        string Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.TableName
        {
            get { return "wcarp"; }
        }

        /// <summary>
        /// Returns false here, whereas vlook and wbank return true; the same holds for
        /// IsAvailableInReportingServices.
        /// </summary>
        bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInXRL
        {
            get { return false; }
        }

        bool Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.IsAvailableInReportingServices
        {
            get { return false; }
        }

        /// <summary>
        /// Built on the first read as in the other models. The false availability flags do not stop
        /// this model from returning its fields.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField> Fields
        {
            get
            {
                if (_fields == null)
                    InitialiseFieldList();

                return _fields.AsReadOnly();
            }
        }

        /// <summary>
        /// Filters joins on ChildTable being this instance and returns a copy taken at call time;
        /// without any AddJoin calls the result is empty.
        /// </summary>
        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ParentJoins
        {
            get { return _joins.Where(j => (j.ChildTable == this)).ToList().AsReadOnly(); }
        }

        System.Collections.Generic.IReadOnlyCollection<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryJoin> Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryTable.ChildJoins
        {
            get { return _joins.Where(j => (j.ParentTable == this)).ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Seven fields, in alphabetical order of column name: the four common columns followed by
        /// the wz_ columns.
        /// </summary>
        private void InitialiseFieldList()
        {
            _fields = new System.Collections.Generic.List<Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant.IDataDictionaryField>();

            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datecreated", "Date created", "Date created", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtDate));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtDate));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("id", "Id", "Id", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtReal));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("state", "State", "State", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtMemo));
            // wz_group and wz_ref are plain dtChar fields with no shortlist values attached.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wz_group", "Group Code", "Group Code", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            // wz_text is added last and, like the other wz_ columns, is typed dtChar.
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wz_ref", "Employee Reference", "Employee Reference", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
            _fields.Add(new Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core.DataDictionaryAssistantField("wz_text", "Report Text", "Report Text", CodeGeneratorInterfaces.DataDictionaryAssistant.FieldDataTypes.dtChar));
        }
    }
}
