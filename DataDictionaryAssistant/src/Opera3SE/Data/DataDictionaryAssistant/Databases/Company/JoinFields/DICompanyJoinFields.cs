/*
 * Declares join definitions for the Company data dictionary, one class per pairing of a child
 * value with a parent value between the two tables named in the class attribute. Each class is
 * exported to MEF under the IDataDictionaryJoinField contract, so a composition container that
 * imports that contract gets an instance of every class here with no registration code. The
 * classes hold no state: each property returns a constant, and its join type says whether the
 * paired value is a field name (FieldJoin) or a literal (StringValue). Several classes share one
 * table pair and differ only in the trailing number of the last attribute argument, which gives
 * that pair more than one pairing.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
   /// <summary>
   /// The Export contract type must stay IDataDictionaryJoinField, because exporting under the
   /// concrete class type would hide this class from importers of the interface. The attribute
   /// arguments are the database, two table names and two names, and the last one ends in a number
   /// that keeps pairings on the same tables apart.
   /// </summary>
   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "nproj", "sanal", "nominalProject", "salesAnalysisSet1")]
   public class nproj_sanal_NominalProject_SalesAnalysisSet1 : IDataDictionaryJoinField
   {
      /// <summary>
      /// The members are explicit interface implementations, so they can only be reached through an
      /// IDataDictionaryJoinField reference, not through a variable of this class type. Both join
      /// types here are FieldJoin, so both values are read as field names.
      /// </summary>
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "sa_project";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      /// <summary>
      /// Pairs sa_project with nr_project. Every nproj class below reuses nr_project as the parent
      /// field, each with a different child field.
      /// </summary>
      string IDataDictionaryJoinField.ParentValue => "nr_project";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "nproj", "sname", "nominalProject", "salesAccounts1")]
   public class nproj_sname_NominalProject_SalesAccounts1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "sn_project";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "nr_project";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "nproj", "snoml", "nominalProject", "salesNominalTransfers1")]
   public class nproj_snoml_NominalProject_SalesNominalTransfers1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "sx_project";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "nr_project";
   }

   /// <summary>
   /// This is the only ncntr join in this file, and its parent field nc_cntr differs from the
   /// na_cntr used further down for nacnt.
   /// </summary>
   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "ncntr", "wdept", "nominalCostCentre", "payrollDepartments1")]
   public class ncntr_wdept_NominalCostCentre_PayrollDepartments1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "wa_cntr";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "nc_cntr";
   }

   /// <summary>
   /// The wtran, whtran and wnoml tables each get a job join against no_job and a project join
   /// against nr_project, each in a separate class.
   /// </summary>
   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "njob", "whtran", "nominalDepartment", "payrollTransactionHistories1")]
   public class njob_whtran_NominalDepartment_PayrollTransactionHistories1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "w4_job";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "no_job";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "nproj", "whtran", "nominalProject", "payrollTransactionHistories1")]
   public class nproj_whtran_NominalProject_PayrollTransactionHistories1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "w4_project";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "nr_project";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "njob", "wnoml", "nominalDepartment", "payrollNominalTransfers1")]
   public class njob_wnoml_NominalDepartment_PayrollNominalTransfers1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "wx_job";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "no_job";
   }

   /// <summary>
   /// This is the first of two classes on the nacnt/wnoml pair, told apart by the trailing 1 and 2
   /// in the last attribute argument, and it pairs wx_nacnt with na_acnt.
   /// </summary>
   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "nacnt", "wnoml", "intendedNominalAccount", "payrollNominalTransfers1")]
   public class nacnt_wnoml_IntendedNominalAccount_PayrollNominalTransfers1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "wx_nacnt";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "na_acnt";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "nacnt", "wnoml", "intendedNominalAccount", "payrollNominalTransfers2")]
   public class nacnt_wnoml_IntendedNominalAccount_PayrollNominalTransfers2 : IDataDictionaryJoinField
   {
      /// <summary>
      /// The second nacnt/wnoml pairing uses a different field on each side, wx_ncntr with na_cntr,
      /// so this table pair carries two field pairings, one per class.
      /// </summary>
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "wx_ncntr";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "na_cntr";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "nproj", "wnoml", "nominalProject", "payrollNominalTransfers1")]
   public class nproj_wnoml_NominalProject_PayrollNominalTransfers1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "wx_project";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "nr_project";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "njob", "wtran", "nominalDepartment", "payrollTransactions1")]
   public class njob_wtran_NominalDepartment_PayrollTransactions1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "wr_job";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "no_job";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "nproj", "wtran", "nominalProject", "payrollTransactions1")]
   public class nproj_wtran_NominalProject_PayrollTransactions1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "wr_project";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "nr_project";
   }

   /// <summary>
   /// Three classes, numbered 1 to 3, cover the wname/zpubhist pair: one field-to-field pairing
   /// followed by two that match a child field against a fixed literal.
   /// </summary>
   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "wname", "zpubhist", "payrollEmployee", "salesCorrespHistories1")]
   public class wname_zpubhist_PayrollEmployee_SalesCorrespHistories1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "zh_keyfield";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "wn_ref";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "wname", "zpubhist", "payrollEmployee", "salesCorrespHistories2")]
   public class wname_zpubhist_PayrollEmployee_SalesCorrespHistories2 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "zh_appcode";
      /// <summary>
      /// ParentJoinType is StringValue, so ParentValue is read as the literal text W rather than as
      /// a field name, while the child side stays the field zh_appcode.
      /// </summary>
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.StringValue;
      string IDataDictionaryJoinField.ParentValue => "W";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "wname", "zpubhist", "payrollEmployee", "salesCorrespHistories3")]
   public class wname_zpubhist_PayrollEmployee_SalesCorrespHistories3 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "zh_function";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.StringValue;
      /// <summary>
      /// The parent side is again a literal: zh_function is paired with the text 3, which is a
      /// string because the value is string-typed and flagged StringValue.
      /// </summary>
      string IDataDictionaryJoinField.ParentValue => "3";
   }

   /// <summary>
   /// On the zpubhist/whist pair the zh_ fields appear as ParentValue, so compared with
   /// wname/zpubhist the literals move to the child side.
   /// </summary>
   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "zpubhist", "whist", "salesCorrespHistory", "payrollHistory1")]
   public class zpubhist_whist_SalesCorrespHistory_PayrollHistory1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "wh_ep_pubid";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      /// <summary>
      /// Pairs the child field wh_ep_pubid with the parent field id.
      /// </summary>
      string IDataDictionaryJoinField.ParentValue => "id";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "zpubhist", "whist", "salesCorrespHistory", "payrollHistory2")]
   public class zpubhist_whist_SalesCorrespHistory_PayrollHistory2 : IDataDictionaryJoinField
   {
      /// <summary>
      /// ChildJoinType is StringValue, so ChildValue W is a literal and the parent field zh_appcode
      /// is matched against it. If only the values were swapped and not the join types, W would be
      /// read as a field name.
      /// </summary>
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.StringValue;
      string IDataDictionaryJoinField.ChildValue => "W";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "zh_appcode";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "zpubhist", "whist", "salesCorrespHistory", "payrollHistory3")]
   public class zpubhist_whist_SalesCorrespHistory_PayrollHistory3 : IDataDictionaryJoinField
   {
      /// <summary>
      /// This has the same shape as the class above, but it matches zh_function against the literal
      /// 3.
      /// </summary>
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.StringValue;
      string IDataDictionaryJoinField.ChildValue => "3";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "zh_function";
   }

   /// <summary>
   /// The zpubhist/webp60 pair repeats the whist pattern with w6_ep_pubid, and this file numbers
   /// two classes for it: the id pairing and the zh_appcode literal.
   /// </summary>
   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "zpubhist", "webp60", "salesCorrespHistory", "payrollP60History1")]
   public class zpubhist_webp60_SalesCorrespHistory_PayrollP60History1 : IDataDictionaryJoinField
   {
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ChildValue => "w6_ep_pubid";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "id";
   }

   [Export(typeof(IDataDictionaryJoinField))]
   [DictionaryFileComponentOutput(DataDictionaryDatabase.Company, "zpubhist", "webp60", "salesCorrespHistory", "payrollP60History2")]
   public class zpubhist_webp60_SalesCorrespHistory_PayrollP60History2 : IDataDictionaryJoinField
   {
      /// <summary>
      /// The literal W sits on the child side and is matched against the parent field zh_appcode,
      /// as in payrollHistory2.
      /// </summary>
      FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.StringValue;
      string IDataDictionaryJoinField.ChildValue => "W";
      FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.FieldJoin;
      string IDataDictionaryJoinField.ParentValue => "zh_appcode";
   }

}
