/*
 * Describes one database table to the data dictionary assistant through the IDataDictionaryTable
 * interface. It supplies fixed module, caption and table name values, two availability flags, a
 * lazily built list of field descriptions, and a list of joins that other code registers after
 * construction. Most members are explicit interface implementations, so they can only be reached
 * through an IDataDictionaryTable reference, while Fields is public. The field list is created on
 * the first read of Fields and kept for later reads, and six helper methods build the fields that
 * carry shortlist values. Joins are stored together and filtered on each read into those where
 * this table is the child and those where it is the parent.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.Tables
{
    /// <summary>
    /// Holds the layout of an Opera table for use with the data dictionary assistant
    /// </summary>
    public class WepenTableModel : IDataDictionaryTable
    {
        /// <summary>
        /// Null until Fields is first read. InitialiseFieldList then fills it, and every later read
        /// reuses the same list, so field objects keep their identity between reads.
        /// </summary>
        private List<IDataDictionaryField> _fields;
        /// <summary>
        /// Holds the owning database passed to the constructor. The explicit null initialiser is
        /// always overwritten there, so this stays null only if the caller passes null.
        /// </summary>
        private IDataDictionaryDatabase _database = null;

        /// <summary>
        /// Internal, so only code in this assembly can create the model. It records the parent
        /// database but builds no fields and adds no joins, leaving both to later calls.
        /// </summary>
        internal WepenTableModel(IDataDictionaryDatabase parentDatabase)
        {
            // Stored without a null check. Any problem with the argument therefore shows up only
            // when the Database property is read.
            _database = parentDatabase;
        }

        
        /// <summary>
        /// Returns the stored parent unchanged, so a table model always reports the database object
        /// it was built with.
        /// </summary>
        IDataDictionaryDatabase IDataDictionaryTable.Database
        {
            get
            {
                return _database;
            }
        }

        /// <summary>
        /// Holds every join registered for this table, on either side. It is created eagerly so
        /// AddJoin and the join properties never meet a null list, and a table with no joins
        /// reports empty collections rather than null.
        /// </summary>
        private List<IDataDictionaryJoin> _joins = new List<IDataDictionaryJoin>();

        /// <summary>
        /// Appends without checking for null or duplicates. Registering the same join twice makes
        /// it appear twice in Joins and in whichever of ParentJoins and ChildJoins it matches.
        /// </summary>
        internal void AddJoin(IDataDictionaryJoin join)
        {
            _joins.Add(join);
        }

        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.Joins
        {
            get
            {
                // Hands back the list itself typed as a read-only collection, not a copy. A
                // collection obtained earlier therefore also shows joins added later through
                // AddJoin.
                return _joins;
            }
        }

        /// <summary>
        /// This and the following descriptive properties return constants that do not depend on the
        /// parent database, the fields or the joins.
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
                // A one-letter code kept alongside the module name above; the two are independent
                // literals, so changing one does not change the other.
                return "W";
            }
        }

        string IDataDictionaryTable.Caption
        {
            get
            {
                // Display caption for the table, separate from the table name below.
                return "Emp Pension Details";
            }
        }

        /// <summary>
        /// The table name string; most field names below begin with wep_, the first three letters
        /// of this name followed by an underscore.
        /// </summary>
        string IDataDictionaryTable.TableName
        {
            get
            {
                return "wepen";
            }
        }

        /// <summary>
        /// Both availability flags are constant true, with no condition on the database or company.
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
        /// Returns a read-only view of the full list of fields in the table
        /// </summary>
        public IReadOnlyCollection<IDataDictionaryField> Fields
        {
            // Only this getter triggers the field build, so InitialiseFieldList runs at most once
            // per instance along this path.
            get
            {
                // On the first read _fields is null, so the list is built; on later reads the
                // check fails and the existing list is reused.
                if (_fields == null) InitialiseFieldList();
                // AsReadOnly wraps the existing list rather than copying it. Each read creates a
                // new wrapper, but all wrappers show the same field objects, and callers cannot
                // add or remove fields through them.
                return _fields.AsReadOnly();
            }
        }


        /// <summary>
        /// Returns the joins in which this table is the child table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ParentJoins
        {
            get
            {
                // Keeps the stored joins whose ChildTable is this instance. ToList takes a
                // snapshot at read time, so joins added afterwards need a fresh read of the
                // property. A join whose ParentTable and ChildTable are both this table is
                // returned here and also by ChildJoins.
                return _joins.Where(j => j.ChildTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Returns the joins in which this table is the parent table
        /// </summary>
        IReadOnlyCollection<IDataDictionaryJoin> IDataDictionaryTable.ChildJoins
        {
            get
            {
                // Mirrors ParentJoins, matching on ParentTable instead. A stored join naming
                // neither side as this table appears in Joins but in neither filtered list. For
                // example, after adding join A with ParentTable this and join B with ChildTable
                // this, ChildJoins returns A and ParentJoins returns B.
                return _joins.Where(j => j.ParentTable == this).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Builds the complete field list in one pass. Entries are added in alphabetical order of
        /// field name, and the helper-built fields are inserted at their alphabetical positions
        /// rather than appended at the end. As a result, the order of Fields follows field name,
        /// and inserting a field out of order shifts the index of every field after it.
        /// </summary>
        private void InitialiseFieldList()
        {
            // Assigned before any field is added, so the list is non-null from this point. A
            // second call would discard the existing list and its field objects.
            _fields = new List<IDataDictionaryField>();
            // Each plain entry passes the field name, two identical description strings and a data
            // type. The empty object initialisers set nothing.
            _fields.Add(new DataDictionaryAssistantField("datecreated", "Date created", "Date created", FieldDataTypes.Date)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("datemodified", "Date modified", "Date modified", FieldDataTypes.Date)
                                            {  });
            // The only Autoincrement-typed field in the list.
            _fields.Add(new DataDictionaryAssistantField("id", "Unique ID", "Unique ID", FieldDataTypes.Autoincrement)
                                            {  });
            // The fields from here to state are not prefixed wep_. The sq_ stamps store dates as
            // Date but times and users as Character.
            _fields.Add(new DataDictionaryAssistantField("pwxid", "PWX Unique ID", "PWX Unique ID", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("sq_amdate", "Amendment Date", "Amendment Date", FieldDataTypes.Date)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("sq_amtime", "Amendment Time", "Amendment Time", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("sq_amuser", "Amendment User", "Amendment User", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("sq_crdate", "Creation Date", "Creation Date", FieldDataTypes.Date)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("sq_crtime", "Creation Time", "Creation Time", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("sq_cruser", "Creation User", "Creation User", FieldDataTypes.Character)
                                            {  });
            // The only Blob-typed field in the list.
            _fields.Add(new DataDictionaryAssistantField("state", "State", "State", FieldDataTypes.Blob)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_avbtax", "AVC Net Tax", "AVC Net Tax", FieldDataTypes.Decimal)
                                            {  });
            // Built by a helper because this field needs shortlist values added after
            // construction. Each helper call returns a new instance, so the field object is
            // created exactly once per list build.
            _fields.Add(Field_wep_avcper());
            _fields.Add(new DataDictionaryAssistantField("wep_code", "Pension Scheme Code", "Pension Scheme Code", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_cpgp", "Current Pen. Group", "Current Pen. Group", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_cpps", "Current Pen. Pay. Src.", "Current Pen. Pay. Src.", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_eeavc", "EE AVC", "EE AVC", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_eebtax", "EE Cont Net Tax", "EE Cont Net Tax", FieldDataTypes.Decimal)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_eect", "EE Cont", "EE Cont", FieldDataTypes.Number)
                                            {  });
            _fields.Add(Field_wep_eeper());
            _fields.Add(new DataDictionaryAssistantField("wep_erbtax", "ER Cont Net Tax", "ER Cont Net Tax", FieldDataTypes.Decimal)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_erct", "ER Cont", "ER Cont", FieldDataTypes.Number)
                                            {  });
            _fields.Add(Field_wep_erper());
            _fields.Add(new DataDictionaryAssistantField("wep_erpp", "ER Pen. Pay TP", "ER Pen. Pay TP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_group", "Group Code", "Group Code", FieldDataTypes.Character)
                                            {  });
            // Typed Decimal, like several other wep_ fields here, while all the helper-built
            // shortlist fields are typed Number. The type given here is what the assistant reports
            // for the field.
            _fields.Add(new DataDictionaryAssistantField("wep_inactv", "Scheme Inactive", "Scheme Inactive", FieldDataTypes.Decimal)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_jndt", "Date Joined", "Date Joined", FieldDataTypes.Date)
                                            {  });
            // The wep_l and wep_ls fields that follow pair with the wep_t and wep_ts fields
            // further down, with captions ending TDTP and TD respectively.
            _fields.Add(new DataDictionaryAssistantField("wep_lavc", "EE AVC TDTP", "EE AVC TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_learn", "Earnings TDTP", "Earnings TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lee", "EE Cont TDTP", "EE Cont TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_leemc", "EE Min COMP TDTP", "EE Min COMP TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_ler", "ER Cont TDTP", "ER Cont TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lermc", "ER Min COMP TDTP", "ER Min COMP TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lfdt", "Date Left", "Date Left", FieldDataTypes.Date)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lpenb", "Pensionable Pay TDTP", "Pensionable Pay TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(Field_wep_lphold());
            _fields.Add(new DataDictionaryAssistantField("wep_lsavc", "EE AVC Last TDTP", "EE AVC Last TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lsearn", "Earnings Last TDTP", "Earnings Last TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lsee", "EE Last TDTP", "EE Last TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lseemc", "EE COMP Last TDTP", "EE COMP Last TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lser", "ER Last TDTP", "ER Last TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lsermc", "ER COMP Last TDTP", "ER COMP Last TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lserpp", "ER Pen. Pay TDTP", "ER Pen. Pay TDTP", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_lspenb", "Pen. Pay Last TDTP", "Pen. Pay Last TDTP", FieldDataTypes.Number)
                                            {  });
            // The only Memo-typed field in the list.
            _fields.Add(new DataDictionaryAssistantField("wep_memo", "Memo", "Memo", FieldDataTypes.Memo)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_nchgdt", "Date Changed", "Date Changed", FieldDataTypes.Date)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_offhtp", "Taken Off Hold TP", "Taken Off Hold TP", FieldDataTypes.Decimal)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_opgp", "Old Pen. Group", "Old Pen. Group", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_opps", "Old Pen. Pay. Src.", "Old Pen. Pay. Src.", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_overpp", "Ovr. ER Pen. Pay", "Ovr. ER Pen. Pay", FieldDataTypes.Decimal)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_ovrsn", "Override Reason", "Override Reason", FieldDataTypes.Decimal)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_ovsni", "Overseas NINO", "Overseas NINO", FieldDataTypes.Decimal)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_pnref", "EE Scheme Ref", "EE Scheme Ref", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_pree", "Prev. EE Contrib.", "Prev. EE Contrib.", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_prer", "Prev. ER Contrib.", "Prev. ER Contrib.", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_prpenb", "Prev. Pen'able Pay", "Prev. Pen'able Pay", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_prpgp", "Prev. Pen. Group", "Prev. Pen. Group", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_prpps", "Prev. Pen. Pay Src.", "Prev. Pen. Pay Src.", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_ref", "Employee Ref", "Employee Ref", FieldDataTypes.Character)
                                            {  });
            // Placed between wep_ref and wep_rsndt to keep the alphabetical order.
            _fields.Add(Field_wep_rsn());
            _fields.Add(new DataDictionaryAssistantField("wep_rsndt", "Reason Date", "Reason Date", FieldDataTypes.Date)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_salsac", "Salary Sacrifice", "Salary Sacrifice", FieldDataTypes.Decimal)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_scon", "SCON", "SCON", FieldDataTypes.Character)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tavc", "EE AVC TD", "EE AVC TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tearn", "Earnings TD", "Earnings TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tee", "EE Cont TD", "EE Cont TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_teemc", "EE Min COMP TD", "EE Min COMP TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_ter", "ER Cont TD", "ER Cont TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_termc", "ER Min COMP TD", "ER Min COMP TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tpenb", "Pensionable Pay TD", "Pensionable Pay TD", FieldDataTypes.Number)
                                            {  });
            // The last helper-built field, placed between wep_tpenb and wep_tsavc.
            _fields.Add(Field_wep_tphold());
            _fields.Add(new DataDictionaryAssistantField("wep_tsavc", "EE AVC Last TD", "EE AVC Last TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tsearn", "Earnings Last TD", "Earnings Last TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tsee", "EE Last TD", "EE Last TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tseemc", "EE COMP Last TD", "EE COMP Last TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tser", "ER Last TD", "ER Last TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tsermc", "ER COMP Last TD", "ER COMP Last TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tserpp", "ER Pen. Pay TD", "ER Pen. Pay TD", FieldDataTypes.Number)
                                            {  });
            _fields.Add(new DataDictionaryAssistantField("wep_tspenb", "Pen. Pay Last TD", "Pen. Pay Last TD", FieldDataTypes.Number)
                                            {  });
        }
                
        /// <summary>
        /// Helper function to initialise a field. 
        /// </summary>
        private  DataDictionaryAssistantField Field_wep_avcper()
        {
            // Creates the field, then adds three shortlist entries for the codes 0, 1 and 2, in
            // that order. Codes 0 and 2 both carry the display text Value, so two stored codes
            // share one label.
            DataDictionaryAssistantField _wep_avcper = new DataDictionaryAssistantField("wep_avcper", "EE AVC Val or Perc", "EE AVC Val or Perc", FieldDataTypes.Number);
             _wep_avcper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "val", "Value", "Value"));
			 _wep_avcper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Per", "Per", "Per"));
			 _wep_avcper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Val", "Value", "Value"));
            // Returned to InitialiseFieldList, which adds it to the list; this method keeps no
            // reference of its own.
            return _wep_avcper;
        }
                
        /// <summary>
        /// Helper function to initialise a field. 
        /// </summary>
        private  DataDictionaryAssistantField Field_wep_eeper()
        {
            // Built the same way as Field_wep_avcper, with the same three codes and texts, for the
            // EE contribution field. Each helper creates its own entries, so editing one shortlist
            // does not change the others.
            DataDictionaryAssistantField _wep_eeper = new DataDictionaryAssistantField("wep_eeper", "EE Cont Val or Perc", "EE Cont Val or Perc", FieldDataTypes.Number);
             _wep_eeper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "val", "Value", "Value"));
			 _wep_eeper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Per", "Per", "Per"));
			 _wep_eeper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Val", "Value", "Value"));
            return _wep_eeper;
        }
                
        /// <summary>
        /// Helper function to initialise a field. 
        /// </summary>
        private  DataDictionaryAssistantField Field_wep_erper()
        {
            // Same three-entry shortlist again, for the ER contribution field.
            DataDictionaryAssistantField _wep_erper = new DataDictionaryAssistantField("wep_erper", "ER Cont Val or Perc", "ER Cont Val or Perc", FieldDataTypes.Number);
             _wep_erper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "val", "Value", "Value"));
			 _wep_erper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Per", "Per", "Per"));
			 _wep_erper.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "Val", "Value", "Value"));
            return _wep_erper;
        }
                
        /// <summary>
        /// Helper function to initialise a field. 
        /// </summary>
        private  DataDictionaryAssistantField Field_wep_lphold()
        {
            // A two-entry shortlist with 0 for No and 1 for Yes. The codes are numeric strings,
            // matching the field's Number type.
            DataDictionaryAssistantField _wep_lphold = new DataDictionaryAssistantField("wep_lphold", "Hold onto Cont. LP", "Hold onto Cont. LP", FieldDataTypes.Number);
             _wep_lphold.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "No", "No", "No"));
			 _wep_lphold.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Yes", "Yes", "Yes"));
            return _wep_lphold;
        }
                
        /// <summary>
        /// Helper function to initialise a field. 
        /// </summary>
        private  DataDictionaryAssistantField Field_wep_rsn()
        {
            // Twelve entries coded 0 through 11, added in code order. Each entry gives an
            // identifier-style name followed by a display text repeated twice.
            DataDictionaryAssistantField _wep_rsn = new DataDictionaryAssistantField("wep_rsn", "Contribution Reason", "Contribution Reason", FieldDataTypes.Number);
             _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "NotApplicable", "Not applicable", "Not applicable"));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "LeftEmployee", "Left employee", "Left employee"));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("2", "TemporaryAbsent", "Temporary  absent", "Temporary  absent"));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("3", "OnFamilyLeave", "On family leave", "On family leave"));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("4", "ChosenToStopContr", "Chosen to stop contr.", "Chosen to stop contr."));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("5", "InsufficientEarnings", "Insufficient earnings", "Insufficient earnings"));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("6", "TransferToADifferentPaySrc", "Transfer to a different pay. src.", "Transfer to a different pay. src."));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("7", "ChangingTheirGroup", "Changing their group", "Changing their group"));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("8", "ChangedGroup", "Changed group.", "Changed group."));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("9", "OptedOut", "Opted-out", "Opted-out"));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("10", "ContrToBePaidForMoreThanOneEnrol", "Contr. to be paid for more than one enrol.", "Contr. to be paid for more than one enrol."));
			 _wep_rsn.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("11", "EmployerDuties", "Employer duties", "Employer duties"));
            // The shortlist order above is the order in which the entries were added, so codes
            // appear in ascending order.
            return _wep_rsn;
        }
                
        /// <summary>
        /// Helper function to initialise a field. 
        /// </summary>
        private  DataDictionaryAssistantField Field_wep_tphold()
        {
            // Same No and Yes pair as Field_wep_lphold, for the TP counterpart of that field.
            DataDictionaryAssistantField _wep_tphold = new DataDictionaryAssistantField("wep_tphold", "Hold onto Cont. TP", "Hold onto Cont. TP", FieldDataTypes.Number);
             _wep_tphold.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("0", "No", "No", "No"));
			 _wep_tphold.AddShortlistValue(new DataDictionaryAssistentFieldShortlistValue("1", "Yes", "Yes", "Yes"));
            return _wep_tphold;
        }
    }
}
