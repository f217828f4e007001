/*
 * Three run modes, declared as Background, Now and Planned.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums
{
    public enum DipRunMode
    {
        Background,
        Now,
        Planned
    }
}
