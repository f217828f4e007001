/*
 * Holds the decimal codes 1 to 4 for the notification repeat kinds: no repeat, daily, weekly and
 * days of the month.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;


namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    public static class SystemNotificationRepeatTypeCodes
    {
        public const decimal NoRepeat = 1M;
        public const decimal Daily = 2M;
        public const decimal Weekly = 3M;
        public const decimal DaysOfMonth = 4M;
    }
}
