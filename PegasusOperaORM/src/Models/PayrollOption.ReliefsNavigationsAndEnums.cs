using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	public partial class PayrollOption : CoreModelClass
	{
		/// <summary>
		/// New student loan 4 %. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_slper4")]
		[Display(Name = "New student loan 4 %")]
		[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewStudentLoan4Percentage { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_slper4'. No longer used - use property 'NewStudentLoan4Percentage' instead.
		/// </summary>
		[Obsolete("Use property 'NewStudentLoan4Percentage' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_slper4 { get; set; }

		
		/// <summary>
		/// Old planned NLMW ind.. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_onlm")]
		[Display(Name = "Old planned NLMW ind.")]
		public virtual bool OldPlannedNlmwIndicator { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_onlm'. No longer used - use property 'OldPlannedNlmwIndicator' instead.
		/// </summary>
		[Obsolete("Use property 'OldPlannedNlmwIndicator' instead.", true)]
		[NotMapped]
		public virtual bool _wp_onlm { get; set; }

		
		/// <summary>
		/// Planned NLMW ind.. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_nlm")]
		[Display(Name = "Planned NLMW ind.")]
		public virtual bool PlannedNlmwIndicator { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_nlm'. No longer used - use property 'PlannedNlmwIndicator' instead.
		/// </summary>
		[Obsolete("Use property 'PlannedNlmwIndicator' instead.", true)]
		[NotMapped]
		public virtual bool _wp_nlm { get; set; }

		
		/// <summary>
		/// Use QUASALIX DPS. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_dps")]
		[Display(Name = "Use QUASALIX DPS")]
		public virtual bool UseQuasalixDps { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_dps'. No longer used - use property 'UseQuasalixDps' instead.
		/// </summary>
		[Obsolete("Use property 'UseQuasalixDps' instead.", true)]
		[NotMapped]
		public virtual bool _wp_dps { get; set; }

		
		/// <summary>
		/// DPS Retain Months. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_retdps")]
		[Display(Name = "DPS Retain Months")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal DpsRetainMonths { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_retdps'. No longer used - use property 'DpsRetainMonths' instead.
		/// </summary>
		[Obsolete("Use property 'DpsRetainMonths' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_retdps { get; set; }

		
		/// <summary>
		/// Freeport employer. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_freep")]
		[Display(Name = "Freeport employer")]
		public virtual bool FreeportEmployer { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_freep'. No longer used - use property 'FreeportEmployer' instead.
		/// </summary>
		[Obsolete("Use property 'FreeportEmployer' instead.", true)]
		[NotMapped]
		public virtual bool _wp_freep { get; set; }

		
		/// <summary>
		/// Old FUST. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_oldfust")]
		[Display(Name = "Old FUST")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldFust { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_oldfust'. No longer used - use property 'OldFust' instead.
		/// </summary>
		[Obsolete("Use property 'OldFust' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_oldfust { get; set; }

		
		/// <summary>
		/// New FUST. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_newfust")]
		[Display(Name = "New FUST")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewFust { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_newfust'. No longer used - use property 'NewFust' instead.
		/// </summary>
		[Obsolete("Use property 'NewFust' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_newfust { get; set; }

		
		/// <summary>
		/// Old Veterans Duration. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_oldvdur")]
		[Display(Name = "Old Veterans Duration")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldVeteransDuration { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_oldvdur'. No longer used - use property 'OldVeteransDuration' instead.
		/// </summary>
		[Obsolete("Use property 'OldVeteransDuration' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_oldvdur { get; set; }

		
		/// <summary>
		/// New Veterans Duration. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_newvdur")]
		[Display(Name = "New Veterans Duration")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewVeteransDuration { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_newvdur'. No longer used - use property 'NewVeteransDuration' instead.
		/// </summary>
		[Obsolete("Use property 'NewVeteransDuration' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_newvdur { get; set; }

		
		/// <summary>
		/// Old Freeports Duration. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_oldfdur")]
		[Display(Name = "Old Freeports Duration")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldFreeportsDuration { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_oldfdur'. No longer used - use property 'OldFreeportsDuration' instead.
		/// </summary>
		[Obsolete("Use property 'OldFreeportsDuration' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_oldfdur { get; set; }

		
		/// <summary>
		/// New Freeports Duration. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_newfdur")]
		[Display(Name = "New Freeports Duration")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewFreeportsDuration { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_newfdur'. No longer used - use property 'NewFreeportsDuration' instead.
		/// </summary>
		[Obsolete("Use property 'NewFreeportsDuration' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_newfdur { get; set; }

		
		/// <summary>
		/// IZENR employer. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_izenr")]
		[Display(Name = "IZENR employer")]
		public virtual bool IzenrEmployer { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_izenr'. No longer used - use property 'IzenrEmployer' instead.
		/// </summary>
		[Obsolete("Use property 'IzenrEmployer' instead.", true)]
		[NotMapped]
		public virtual bool _wp_izenr { get; set; }

		
		/// <summary>
		/// Old IZUST. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_oldzust")]
		[Display(Name = "Old IZUST")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldIzust { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_oldzust'. No longer used - use property 'OldIzust' instead.
		/// </summary>
		[Obsolete("Use property 'OldIzust' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_oldzust { get; set; }

		
		/// <summary>
		/// New IZUST. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_newzust")]
		[Display(Name = "New IZUST")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewIzust { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_newzust'. No longer used - use property 'NewIzust' instead.
		/// </summary>
		[Obsolete("Use property 'NewIzust' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_newzust { get; set; }

		
		/// <summary>
		/// Old IZENR Duration. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_oldzdur")]
		[Display(Name = "Old IZENR Duration")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldIzenrDuration { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_oldzdur'. No longer used - use property 'OldIzenrDuration' instead.
		/// </summary>
		[Obsolete("Use property 'OldIzenrDuration' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_oldzdur { get; set; }

		
		/// <summary>
		/// New IZENR Duration. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_newzdur")]
		[Display(Name = "New IZENR Duration")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewIzenrDuration { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_newzdur'. No longer used - use property 'NewIzenrDuration' instead.
		/// </summary>
		[Obsolete("Use property 'NewIzenrDuration' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_newzdur { get; set; }

		
		/// <summary>
		/// New student loan 5 %. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_slper5")]
		[Display(Name = "New student loan 5 %")]
		[Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewStudentLoan5Percentage { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_slper5'. No longer used - use property 'NewStudentLoan5Percentage' instead.
		/// </summary>
		[Obsolete("Use property 'NewStudentLoan5Percentage' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_slper5 { get; set; }

		
		/// <summary>
		/// New student loan 5 threshold. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_slthr5")]
		[Display(Name = "New student loan 5 threshold")]
		[Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal NewStudentLoan5Threshold { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_slthr5'. No longer used - use property 'NewStudentLoan5Threshold' instead.
		/// </summary>
		[Obsolete("Use property 'NewStudentLoan5Threshold' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_slthr5 { get; set; }

		
		/// <summary>
		/// Old student loan 5 %. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_oslper5")]
		[Display(Name = "Old student loan 5 %")]
		[Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldStudentLoan5Percentage { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_oslper5'. No longer used - use property 'OldStudentLoan5Percentage' instead.
		/// </summary>
		[Obsolete("Use property 'OldStudentLoan5Percentage' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_oslper5 { get; set; }

		
		/// <summary>
		/// Old student loan 5 threshold. This is the recommended method for accessing this value.
		/// </summary>
		[Column("wp_oslthr5")]
		[Display(Name = "Old student loan 5 threshold")]
		[Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal OldStudentLoan5Threshold { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'wp_oslthr5'. No longer used - use property 'OldStudentLoan5Threshold' instead.
		/// </summary>
		[Obsolete("Use property 'OldStudentLoan5Threshold' instead.", true)]
		[NotMapped]
		public virtual decimal _wp_oslthr5 { get; set; }

		
		/// <summary>
		/// Date created. This is the recommended method for accessing this value.
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordCreationDate { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'datecreated'. No longer used - use property 'RecordCreationDate' instead.
		/// </summary>
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		[NotMapped]
		public virtual System.DateTime _datecreated { get; set; }

		
		/// <summary>
		/// Date modified. This is the recommended method for accessing this value.
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordLastModifiedDate { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'datemodified'. No longer used - use property 'RecordLastModifiedDate' instead.
		/// </summary>
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		[NotMapped]
		public virtual System.DateTime _datemodified { get; set; }

		
		/// <summary>
		/// State. This is the recommended method for accessing this value.
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		
		/// <summary>
		/// Maps to the database column named 'state'. No longer used - use property 'RecordStatus' instead.
		/// </summary>
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		[NotMapped]
		public virtual short _state { get; set; }

		
		/// <summary>
		/// Represents the database's 'PersonnelAbsenceRecord' (or 'PersonnelAbsenceRecords') collection
		/// </summary>
		[Display(Name = "Collection of Absence Records")]
		public virtual ICollection<PersonnelAbsenceRecord> PersonnelAbsenceRecords { get; set; }
		
		/// <summary>
		/// Represents the database's 'PersonnelDisciplineRecord' (or 'PersonnelDisciplineRecords') collection
		/// </summary>
		[Display(Name = "Collection of Discipline Records")]
		public virtual ICollection<PersonnelDisciplineRecord> PersonnelDisciplineRecords { get; set; }
		
		/// <summary>
		/// Represents the database's 'PersonnelJobDetail' (or 'PersonnelJobDetails') collection
		/// </summary>
		[Display(Name = "Collection of Job Details")]
		public virtual ICollection<PersonnelJobDetail> PersonnelJobDetails { get; set; }
		
		/// <summary>
		/// Represents the database's 'PersonnelSalaryHistory' (or 'PersonnelSalaryHistories') collection
		/// </summary>
		[Display(Name = "Collection of Salary Histories")]
		public virtual ICollection<PersonnelSalaryHistory> PersonnelSalaryHistories { get; set; }
		
		/// <summary>
		/// Represents the database's 'PersonnelTrainingRecord' (or 'PersonnelTrainingRecords') collection
		/// </summary>
		[Display(Name = "Collection of Training Records")]
		public virtual ICollection<PersonnelTrainingRecord> PersonnelTrainingRecords { get; set; }
		
		/// <summary>
		/// Represents the database's 'PayrollEmpAttachOrder' (or 'PayrollEmpAttachOrders') collection
		/// </summary>
		[Display(Name = "Collection of Emp Attach Orders")]
		public virtual ICollection<PayrollEmpAttachOrder> PayrollEmpAttachOrders { get; set; }
		
		/// <summary>
		/// Represents the database's 'PayrollEmpAutoEnrol' (or 'PayrollEmpAutoEnrols') collection
		/// </summary>
		[Display(Name = "Collection of Emp. Auto Enrols")]
		public virtual ICollection<PayrollEmpAutoEnrol> PayrollEmpAutoEnrols { get; set; }
		
		/// <summary>
		/// Represents the database's 'PayrollHistory' (or 'PayrollHistories') collection
		/// </summary>
		[Display(Name = "Collection of Histories")]
		public virtual ICollection<PayrollHistory> PayrollHistories { get; set; }
		
		/// <summary>
		/// Represents the database's 'PayrollEmployee' (or 'PayrollEmployees') collection
		/// </summary>
		[Display(Name = "Collection of Employees")]
		public virtual ICollection<PayrollEmployee> PayrollEmployees { get; set; }
		
		/// <summary>
		/// Represents the database's 'PayrollCompanyCarBenefit' (or 'PayrollCompanyCarBenefits') collection
		/// </summary>
		[Display(Name = "Collection of Company Car Benefits")]
		public virtual ICollection<PayrollCompanyCarBenefit> PayrollCompanyCarBenefits { get; set; }
		
		/// <summary>
		/// Represents the database's 'PayrollBankDetail' (or 'PayrollBankDetails') collection
		/// </summary>
		[Display(Name = "Bank Detail")]
		public virtual PayrollBankDetail CompanyBankAccount { get; set; }
		
		/// <summary>
		/// Represents the database's 'PayrollControl' (or 'PayrollControls') collection
		/// </summary>
		[Display(Name = "Control")]
		public virtual PayrollControl PayrollControl { get; set; }
		
		/// <summary>
		/// Wraps method RecordStatusType
		/// </summary>
		[NotMapped]
		[Computed]
		public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
		{
			// The status is worked out from RecordStatus on every read, and nothing extra is
			// stored.
			get
			{
				// These constants are the stored codes for each status. Active is 1, Deleted is 2
				// and Transaction is 3. Any other stored value, including 0, reads back as
				// UnknownType.
				const short delegateTemp0 = 1;
				const short delegateTemp1 = 2;
				const short delegateTemp2 = 3;
				if(RecordStatus == delegateTemp0)
				{
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
				}
				else if(RecordStatus == delegateTemp1)
				{
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
				}
				else if(RecordStatus == delegateTemp2)
				{
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
				}
				else
				{
					// Any code outside 1 to 3 falls through to this branch.
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
				}
			}
			// Writing this property changes the mapped RecordStatus column.
			set
			{
				// Only Active and Deleted are written back. Setting Transaction or UnknownType
				// leaves RecordStatus unchanged, so reading RecordStatusType afterwards still
				// returns the old status.
				switch(value)
				{
				case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
					// 1 is the code the getter reads as Active.
					RecordStatus = 1;
					break;
				case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
					// 2 is the code the getter reads as Deleted.
					RecordStatus = 2;
					break;
				}
			}
		}
		
		
		/// <summary>
		/// Default P14 form. This is the recommended method for accessing this value.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "Default P14 form")]
		public PayrollOptionDefaultP14FormEnums DefaultP14FormEnum
		{
			// The value is worked out from DefaultP14Form on every read, and the enum itself is
			// not mapped to a column.
			get
			{
				// The stored codes are not consecutive: 0 is None, 2 is QUASALIX P60 and 4 is Pegasus
				// P60. Codes such as 1 or 3 map to Unknown.
				if(this.DefaultP14Form == 2)
				{
					return PayrollOptionDefaultP14FormEnums.QuasalixP60;
				}
				else if(this.DefaultP14Form == 0)
				{
					return PayrollOptionDefaultP14FormEnums.None;
				}
				else if(this.DefaultP14Form == 4)
				{
					return PayrollOptionDefaultP14FormEnums.PegasusP60;
				}
				else
				{
					// Any code other than 0, 2 or 4 falls through to this branch.
					return PayrollOptionDefaultP14FormEnums.Unknown;
				}
			}
			set
			{
				// Assigning Unknown matches no case, so DefaultP14Form keeps its current code.
				// Assigning Unknown and then reading it back will not give Unknown unless the
				// stored code was already unmapped.
				switch(value)
				{
				case PayrollOptionDefaultP14FormEnums.None:
					// Writes the code that the getter reads back as None.
					DefaultP14Form = 0;
					break;
				case PayrollOptionDefaultP14FormEnums.QuasalixP60:
					// Writes the code that the getter reads back as QuasalixP60.
					DefaultP14Form = 2;
					break;
				case PayrollOptionDefaultP14FormEnums.PegasusP60:
					// Writes the code that the getter reads back as PegasusP60.
					DefaultP14Form = 4;
					break;
				}
			}
		}
		
		
		/// <summary>
		/// Default P14 form. This is the recommended method for accessing this value.
		/// </summary>
		[Computed]
		[Display(Name = "Default P14 form")]
		public virtual string DefaultP14FormDisplayText
		{
			// This property is read-only, so display text never changes the stored code.
			get
			{
				// These codes must match the ones in DefaultP14FormEnum so that the text and the
				// enum agree. Any unmapped code shows as an empty string rather than as "Unknown".
				if(this.DefaultP14Form == 2)
				{
					return "QUASALIX P60"; 
				}
				else if(this.DefaultP14Form == 0)
				{
					return "None"; 
				}
				else if(this.DefaultP14Form == 4)
				{
					return "Pegasus P60"; 
				}
				else
				{
					// An empty string, rather than null, lets callers show this value without a
					// null check.
					return "";
				}
			}
		}
		/// <summary>
		/// P32 Pay Frequency. This is the recommended method for accessing this value.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "P32 Pay Frequency")]
		public PayrollOptionP32PayFrequencyEnums P32PayFrequencyEnum
		{
			// The value is worked out from P32PayFrequency on every read.
			get
			{
				// Here the codes run from 0: 0 is None, 1 is Monthly and 2 is Quarterly. Any other
				// value maps to Unknown.
				if(this.P32PayFrequency == 0)
				{
					return PayrollOptionP32PayFrequencyEnums.None;
				}
				else if(this.P32PayFrequency == 1)
				{
					return PayrollOptionP32PayFrequencyEnums.Monthly;
				}
				else if(this.P32PayFrequency == 2)
				{
					return PayrollOptionP32PayFrequencyEnums.Quarterly;
				}
				else
				{
					// Any code outside 0 to 2 falls through to this branch.
					return PayrollOptionP32PayFrequencyEnums.Unknown;
				}
			}
			set
			{
				// Assigning Unknown matches no case, so P32PayFrequency keeps whatever code it
				// already holds.
				switch(value)
				{
				case PayrollOptionP32PayFrequencyEnums.None:
					// Writes the code that the getter reads back as None.
					P32PayFrequency = 0;
					break;
				case PayrollOptionP32PayFrequencyEnums.Monthly:
					// Writes the code that the getter reads back as Monthly.
					P32PayFrequency = 1;
					break;
				case PayrollOptionP32PayFrequencyEnums.Quarterly:
					// Writes the code that the getter reads back as Quarterly.
					P32PayFrequency = 2;
					break;
				}
			}
		}
		
		
		/// <summary>
		/// P32 Pay Frequency. This is the recommended method for accessing this value.
		/// </summary>
		[Computed]
		[Display(Name = "P32 Pay Frequency")]
		public virtual string P32PayFrequencyDisplayText
		{
			// This property is read-only and follows the stored P32PayFrequency code.
			get
			{
				// These checks use the same codes as P32PayFrequencyEnum. An unmapped code gives
				// an empty string.
				if(this.P32PayFrequency == 0)
				{
					return "None"; 
				}
				else if(this.P32PayFrequency == 1)
				{
					return "Monthly"; 
				}
				else if(this.P32PayFrequency == 2)
				{
					return "Quarterly"; 
				}
				else
				{
					// An unmapped code gives an empty string, not null.
					return "";
				}
			}
		}
		/// <summary>
		/// Pen. Provider Link. This is the recommended method for accessing this value.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "Pen. Provider Link")]
        public PayrollOptionPensionProviderLinkEnums PensionProviderLinkEnum
		{
			// The value is worked out from PensionProviderLink on every read.
			get
			{
				// Unlike the other choices, None is code 1 here, not 0. A stored 0 therefore reads
				// back as Unknown, not None.
				if(this.PensionProviderLink == PayrollOptionPensionProviderLinkCodes.None)
				{
					return PayrollOptionPensionProviderLinkEnums.None;
				}
				else if(this.PensionProviderLink == PayrollOptionPensionProviderLinkCodes.Nest)
				{
					return PayrollOptionPensionProviderLinkEnums.Nest;
				}
				else if(this.PensionProviderLink == PayrollOptionPensionProviderLinkCodes.Now)
				{
					return PayrollOptionPensionProviderLinkEnums.Now;
				}
				else
				{
                    // Any code outside 1 to 3, including 0, falls through to this branch.
                    return PayrollOptionPensionProviderLinkEnums.Unknown;
				}
			}
			set
			{
				// None writes 1, Nest writes 2 and Now writes 3. Assigning Unknown leaves
				// PensionProviderLink unchanged.
				switch(value)
				{
                case PayrollOptionPensionProviderLinkEnums.None:
						// Writes the code that the getter reads back as None.
						PensionProviderLink = PayrollOptionPensionProviderLinkCodes.None;
					break;
                case PayrollOptionPensionProviderLinkEnums.Nest:
						// Writes the code that the getter reads back as Nest.
						PensionProviderLink = PayrollOptionPensionProviderLinkCodes.Nest;
					break;
                case PayrollOptionPensionProviderLinkEnums.Now:
						// Writes the code that the getter reads back as Now.
						PensionProviderLink = PayrollOptionPensionProviderLinkCodes.Now;
					break;
				}
			}
		}
		
		
		/// <summary>
		/// Pen. Provider Link. This is the recommended method for accessing this value.
		/// </summary>
		[Computed]
		[Display(Name = "Pen. Provider Link")]
		public virtual string PensionProviderLinkDisplayText
		{
			// This property is read-only and follows the stored PensionProviderLink code.
			get
			{
				// The codes are the same as in PensionProviderLinkEnum, so a stored 0 shows as an
				// empty string, not as "None".
				if(this.PensionProviderLink == PayrollOptionPensionProviderLinkCodes.None)
				{
					return "None"; 
				}
				else if(this.PensionProviderLink == PayrollOptionPensionProviderLinkCodes.Nest)
				{
					return "NEST"; 
				}
				else if(this.PensionProviderLink == PayrollOptionPensionProviderLinkCodes.Now)
				{
					return "NOW"; 
				}
				else
				{
					// An unmapped code gives an empty string, not null.
					return "";
				}
			}
		}

        public partial class PayrollOptionCopyRecordRequest
        {
            /// <summary>
            /// This is the record that the request was built from. It is set once, in the
            /// constructor.
            /// </summary>
            private PayrollOption ParentEntity { get; set; }
            private PayrollOption TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start out empty, so a request with no WithFields or ExceptFields call
            /// holds no field choices.
            /// </summary>
            private List<PayrollOption.Fields> IncludedFields { get; set; } = new List<PayrollOption.Fields>();
            private List<PayrollOption.Fields> ExcludedFields { get; set; } = new List<PayrollOption.Fields>();

            /// <summary>
            /// The entity is stored as given. No copy is made and it is not checked for null.
            /// </summary>
            public PayrollOptionCopyRecordRequest(PayrollOption entity)
            {
                // The request keeps a reference to this entity, so later changes to the entity are
                // visible through the request.
                ParentEntity = entity;
            }

            /// <summary>
            /// This returns the same request, so calls can be chained.
            /// </summary>
            public PayrollOptionCopyRecordRequest WithFields(PayrollOption.Fields field, params PayrollOption.Fields[] fields)
            {
                // Each call replaces any earlier selection rather than adding to it, so only the
                // fields from the last WithFields call are kept.
                IncludedFields = fields.ToList();
                // The first field is added after the params array, so it ends up last in the list.
                // If a field is named twice, it appears twice, because duplicates are not removed.
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This returns the same request, so it can be chained after WithFields.
            /// </summary>
            public PayrollOptionCopyRecordRequest ExceptFields(PayrollOption.Fields field, params PayrollOption.Fields[] fields)
            {
                // Each call replaces the excluded fields from any earlier ExceptFields call. The
                // included list is left alone, so one request can hold both lists at once.
                ExcludedFields = fields.ToList();
                // The required first argument means at least one field is always named. An empty
                // params array still yields a one-item list.
                ExcludedFields.Add(field);
                return this;
            }
        }
    }
}
