namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the Core's internal service objects (not exposed normally)
    /// </summary>
    public interface ICoreExtraObjects
    {
        /// <summary>
        /// Access to the (extra) server configuration subset
        /// </summary>
        ICoreExtraConfiguration ExtraConfiguration { get; }

        /// <summary>
        /// Access to the (extra) sessions subset
        /// </summary>
        ICoreExtraSessions ExtraSessions { get; }
    }
}
