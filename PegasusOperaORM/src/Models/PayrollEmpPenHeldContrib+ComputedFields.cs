/*
 * Translates the stored codes of a held pension contribution record into enum values and display
 * strings, and back again. RecordStatus (a short), PayFrequency (a one-character string) and the
 * two release indicators (decimals) each get an enum property. Each getter maps the known codes
 * and falls back to an unknown member, and each setter writes the code for the named members. The
 * frequency and both indicators also get a read-only text property. Each property repeats its own
 * code table, so a new code must be added to the getter, the setter and the display text together.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class PayrollEmpPenHeldContrib
    {
        // Description: Record Status (1:Active, 2:Deleted, 3:Transaction)
        [Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Codes are compared with RecordStatus as a short. Any value outside 1 to 3,
                // including the 0 left by the parameterless constructor, yields UnknownType.
                const short kStatusActive = 1;
                const short kStatusDeleted = 2;
                const short kStatusTransaction = 3;

                if (this.RecordStatus == kStatusActive) return RecordStatusTypes.Active;
                else if (this.RecordStatus == kStatusDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == kStatusTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back, as 1 and 2. Assigning any other member
                // leaves RecordStatus at its current value, so reading the property back then
                // returns the previous status.
                switch (value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;

                }
            }
        }

        // Description: Pay Frequency (2:2-Weekly, 4:4-Weekly, M:Monthly, W:Weekly)
        [Computed]
        [NotMapped]        

        [Display(Name = "Pay Frequency")]
        public PayrollEmpPenHeldContribPayFrequencyEnums PayFrequencyEnum
        {
            get
            {
                // Matching is exact, case-sensitive string equality. "m", "M " or a null
                // PayFrequency all fall through to Unknown, and so does the "" that
                // SetDefaultValues stores.
                const string k2Weekly = "2";
                const string k4Weekly = "4";
                const string kMonthly = "M";
                const string kWeekly = "W";

                if (this.PayFrequency == k2Weekly) return PayrollEmpPenHeldContribPayFrequencyEnums.TwoWeekly;
                else if (this.PayFrequency == k4Weekly) return PayrollEmpPenHeldContribPayFrequencyEnums.FourWeekly;
                else if (this.PayFrequency == kMonthly) return PayrollEmpPenHeldContribPayFrequencyEnums.Monthly;
                else if (this.PayFrequency == kWeekly) return PayrollEmpPenHeldContribPayFrequencyEnums.Weekly;
                else return PayrollEmpPenHeldContribPayFrequencyEnums.Unknown;
            }
            set
            {
                // Each named member writes its single-character code. Unknown matches no case and
                // leaves PayFrequency unchanged, so reading Unknown and writing it back changes
                // nothing.
                switch (value)
                {
                    case PayrollEmpPenHeldContribPayFrequencyEnums.TwoWeekly: this.PayFrequency = "2"; break;
                    case PayrollEmpPenHeldContribPayFrequencyEnums.FourWeekly: this.PayFrequency = "4"; break;
                    case PayrollEmpPenHeldContribPayFrequencyEnums.Monthly: this.PayFrequency = "M"; break;
                    case PayrollEmpPenHeldContribPayFrequencyEnums.Weekly: this.PayFrequency = "W"; break;

                }
            }
        }

        // Description: Pay Frequency (2:2-Weekly, 4:4-Weekly, M:Monthly, W:Weekly)
        [Computed]        

        [Display(Name = "Pay Frequency")]
        public virtual String PayFrequencyDisplayText
        {
            get
            {
                const string k2Weekly = "2";
                const string k4Weekly = "4";
                const string kMonthly = "M";
                const string kWeekly = "W";

                // Uses the same code table as PayFrequencyEnum but returns labels. An unrecognised
                // or null code gives an empty string rather than null, so callers receive a
                // non-null string in every case.
                if (this.PayFrequency == k2Weekly) return "2-Weekly";
                else if (this.PayFrequency == k4Weekly) return "4-Weekly";
                else if (this.PayFrequency == kMonthly) return "Monthly";
                else if (this.PayFrequency == kWeekly) return "Weekly";
                else return "";
            }
        }

        // Description: Release Indicator LP (0:Not Yet Released, 1:Has Been Released, 2:Not To Be Released)
        [Computed]
        [NotMapped]        

        [Display(Name = "Released Ind. LP")]
        public PayrollEmpPenHeldContribReleasedIndicatorLastperiodEnums ReleasedIndicatorLastperiodEnum
        {
            get
            {
                // The indicator is a decimal, so the comparisons are numeric. 1.00 matches
                // kHasBeenReleased, while 0.5 or 3 to 9 (which pass the column's 0 to 9 range
                // check) return Unknown.
                const decimal kNotYetReleased = 0;
                const decimal kHasBeenReleased = 1;
                const decimal kNotToBeReleased = 2;

                if (this.ReleasedIndicatorLastperiod == kNotYetReleased) return PayrollEmpPenHeldContribReleasedIndicatorLastperiodEnums.NotYetReleased;
                else if (this.ReleasedIndicatorLastperiod == kHasBeenReleased) return PayrollEmpPenHeldContribReleasedIndicatorLastperiodEnums.HasBeenReleased;
                else if (this.ReleasedIndicatorLastperiod == kNotToBeReleased) return PayrollEmpPenHeldContribReleasedIndicatorLastperiodEnums.NotToBeReleased;
                else return PayrollEmpPenHeldContribReleasedIndicatorLastperiodEnums.Unknown;
            }
            set
            {
                // Writes 0, 1 or 2 for the three named states. Unknown writes nothing, leaving the
                // stored indicator as it was.
                switch (value)
                {
                    case PayrollEmpPenHeldContribReleasedIndicatorLastperiodEnums.NotYetReleased: this.ReleasedIndicatorLastperiod = 0; break;
                    case PayrollEmpPenHeldContribReleasedIndicatorLastperiodEnums.HasBeenReleased: this.ReleasedIndicatorLastperiod = 1; break;
                    case PayrollEmpPenHeldContribReleasedIndicatorLastperiodEnums.NotToBeReleased: this.ReleasedIndicatorLastperiod = 2; break;

                }
            }
        }

        // Description: Release Indicator LP (0:Not Yet Released, 1:Has Been Released, 2:Not To Be Released)
        [Computed]        

        [Display(Name = "Released Ind. LP")]
        public virtual String ReleasedIndicatorLastperiodDisplayText
        {
            get
            {
                const decimal kNotYetReleased = 0;
                const decimal kHasBeenReleased = 1;
                const decimal kNotToBeReleased = 2;

                // Labels are lower case, unlike the title-case frequency labels, and any code
                // other than 0, 1 or 2 gives an empty string. A new instance holds 0 in this
                // column and so reads "not yet released".
                if (this.ReleasedIndicatorLastperiod == kNotYetReleased) return "not yet released";
                else if (this.ReleasedIndicatorLastperiod == kHasBeenReleased) return "has been released";
                else if (this.ReleasedIndicatorLastperiod == kNotToBeReleased) return "not to be released";
                else return "";
            }
        }

        // Description: Release Indicator TP (0:Not Yet Released, 1:Has Been Released, 2:Not To Be Released)
        [Computed]
        [NotMapped]        

        [Display(Name = "Released Ind. TP")]
        public PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums ReleasedIndicatorThisPeriodEnum
        {
            get
            {
                // Mirrors the last-period mapping over ReleasedIndicatorThisPeriod. The two
                // indicators are separate columns, so setting one through its enum never touches
                // the other.
                const decimal kNotYetReleased = 0;
                const decimal kHasBeenReleased = 1;
                const decimal kNotToBeReleased = 2;

                if (this.ReleasedIndicatorThisPeriod == kNotYetReleased) return PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums.NotYetReleased;
                else if (this.ReleasedIndicatorThisPeriod == kHasBeenReleased) return PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums.HasBeenReleased;
                else if (this.ReleasedIndicatorThisPeriod == kNotToBeReleased) return PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums.NotToBeReleased;
                else return PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums.NotYetReleased: this.ReleasedIndicatorThisPeriod = 0; break;
                    case PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums.HasBeenReleased: this.ReleasedIndicatorThisPeriod = 1; break;
                    case PayrollEmpPenHeldContribReleasedIndicatorThisPeriodEnums.NotToBeReleased: this.ReleasedIndicatorThisPeriod = 2; break;

                }
            }
        }

        // Description: Release Indicator TP (0:Not Yet Released, 1:Has Been Released, 2:Not To Be Released)
        [Computed]        

        [Display(Name = "Released Ind. TP")]
        public virtual String ReleasedIndicatorThisPeriodDisplayText
        {
            get
            {
                const decimal kNotYetReleased = 0;
                const decimal kHasBeenReleased = 1;
                const decimal kNotToBeReleased = 2;

                // Same labels and empty-string fallback as ReleasedIndicatorLastperiodDisplayText,
                // read from the this-period column instead.
                if (this.ReleasedIndicatorThisPeriod == kNotYetReleased) return "not yet released";
                else if (this.ReleasedIndicatorThisPeriod == kHasBeenReleased) return "has been released";
                else if (this.ReleasedIndicatorThisPeriod == kNotToBeReleased) return "not to be released";
                else return "";
            }
        }

    }
}
