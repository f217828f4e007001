/*
 * Scheduling option identifiers with no code class. MeetingAll and MeetingInternal are separate
 * members, and Unknown shares its number with every enum here.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum CRMActivityTypeSchedulingOptionEnums : ulong
    {
        NoSchedule = 1960945529921277338,
        Appointment = 15028350105200496251,
        Task = 5768142392673758186,
        MeetingAll = 3073818328751187769,
        MeetingInternal = 102444798275712603,
        Unknown = 16785132881343879304
    }
}
