namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The seqpeopl table definition.
    /// </summary>
    public static class Seqpeople
    {
        /// <summary>
        /// Opera V1.5 uses the system Id to store testing or live systems.
        /// </summary>
        public const string SystemId = "sysid";
    }
}
