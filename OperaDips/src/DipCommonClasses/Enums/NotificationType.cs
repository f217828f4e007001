/*
 * Three notification channels: Opera, Email and SMS.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums
{
    public enum NotificationType
    {
        Opera,
        Email,
        SMS,
    }
}
