/*
 * Translates the one-letter ActionType column into an enum and a display word; only the enum can
 * also be set.
 */
#pragma warning disable 1591

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{




    public partial class SystemPwxAuditTable
    {




        /// <summary>
        /// Enum value for Action Type field value.
        /// </summary>
        [DelegateDecompiler.Computed]
        [global::System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Action Type")]
        public SystemPwxAuditTableActionTypeEnums ActionTypeEnum
        {
            get
            {
                // Matching is exact and case-sensitive, so any other value reads as Unknown,
                // including null, the empty string or a lowercase letter. A record from
                // SetDefaultValues has ActionType "" and so reads as Unknown.
                if (this.ActionType == "C")
                    return SystemPwxAuditTableActionTypeEnums.Create;


                if (this.ActionType == "D")
                    return SystemPwxAuditTableActionTypeEnums.Delete;


                if (this.ActionType == "U")
                    return SystemPwxAuditTableActionTypeEnums.Update;


                else return SystemPwxAuditTableActionTypeEnums.Unknown;
            }
            set
            {
                // Only Create, Delete and Update write a code. Setting Unknown, or any other
                // value, leaves ActionType unchanged, so this setter cannot clear the column.
                switch (value)
                {
                    case SystemPwxAuditTableActionTypeEnums.Create:
                        this.ActionType = "C";
                        break;
                    case SystemPwxAuditTableActionTypeEnums.Delete:
                        this.ActionType = "D";
                        break;
                    case SystemPwxAuditTableActionTypeEnums.Update:
                        this.ActionType = "U";
                        break;
                }
            }
        }

        /// <summary>
        /// Display test value for Action Type field value.
        /// </summary>
        [DelegateDecompiler.Computed]
        [global::System.ComponentModel.DataAnnotations.Display(Name = "Action Type")]
        public virtual string ActionTypeDisplayText
        {
            get
            {
                // Uses the same letters as ActionTypeEnum, but any other value, including null,
                // gives the empty string rather than "Unknown".
                if (this.ActionType == "C")
                    return "Create";


                if (this.ActionType == "D")
                    return "Delete";


                if (this.ActionType == "U")
                    return "Update";


                else return "";
            }
        }


    }
}
#pragma warning restore 1591
