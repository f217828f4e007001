/*
 * Maps notification repeat types to stored text with spaces, such as "Days of Month"; empty text
 * maps to Unknown, and Daily and Weekly share values with the pay frequency enum.
 */
using System;
using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models

{
    public enum SystemNotificationRepeatTypeEnums : UInt64
    {
		[EnumMember(Value = "No Repeat")]
        NoRepeat = 1545997521714459079, // No repeat

		[EnumMember(Value = "Daily")]
        Daily = 15727008893923365573, // Daily

		[EnumMember(Value = "Weekly")]
        Weekly = 15398816317245367660, // Weekly

		[EnumMember(Value = "Days of Month")]
        DaysOfMonth = 892668228290496167, // Days of month

        [EnumMember(Value = "")]
        Unknown = 16785132881343879304 // Totally unknown
    }

}
