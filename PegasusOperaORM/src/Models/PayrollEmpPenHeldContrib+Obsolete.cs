/*
 * Keeps the raw column names of the held contribution table as members that cannot be used. Each
 * is marked obsolete as an error, so any reference fails to compile with a message naming the
 * property to use. Each is also excluded from mapping, so it never reaches the database. Every
 * member has the same type as the property it points to, so moving a reference to the replacement
 * is a rename only.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class PayrollEmpPenHeldContrib
    {
        /// <summary>
        /// Each name is the replacement's column name with a leading underscore, here wph_ref for
        /// EmployeeReference. The same pattern holds for every member below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual String _wph_ref { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual String _wph_group { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PensionSchemeCode' instead.", true)]
        public virtual String _wph_code { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual String _wph_year { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Period' instead.", true)]
        public virtual String _wph_period { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayFrequency' instead.", true)]
        public virtual String _wph_payfrq { get; set; }

        /// <summary>
        /// Kept as DateTime? like EarningsPeriodStart, so code moved to the replacement keeps its
        /// null handling.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EarningsPeriodStart' instead.", true)]
        public virtual DateTime? _wph_epstdt { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EarningsPeriodEnd' instead.", true)]
        public virtual DateTime? _wph_ependt { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual String _wph_memo { get; set; }

        /// <summary>
        /// Carries no range check; validation of the amount exists only on EePensionContr.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EePensionContr' instead.", true)]
        public virtual Decimal _wph_eepen { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmployerPensionContr' instead.", true)]
        public virtual Decimal _wph_erpen { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PenableEarnings' instead.", true)]
        public virtual Decimal _wph_penbl { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReleasedIndicatorLastperiod' instead.", true)]
        public virtual Decimal _wph_lprel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ReleasedIndicatorThisPeriod' instead.", true)]
        public virtual Decimal _wph_tprel { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual String _sq_crtime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual String _sq_cruser { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual String _sq_amtime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual String _sq_amuser { get; set; }

        /// <summary>
        /// Int32, like ParentId.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ParentId' instead.", true)]
        public virtual Int32 _wph_prntid { get; set; }

        /// <summary>
        /// Non-nullable DateTime like RecordCreationDate, unlike the nullable sq_ creation and
        /// amendment dates above.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Int16, matching RecordStatus, the code that RecordStatusType translates.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

    }
}
