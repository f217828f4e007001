namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Per-command instance metadata node values
    /// </summary>
    public interface IServerHelperData
    {
        /// <summary>
        /// Unique name of the helper 
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Meaningful description of helper's purpose
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Name of the server command sequence in which this helper can be run, empty/null means no automatic run
        /// </summary>
        string SequenceName { get; }

        /// <summary>
        /// The position of execution in the who command sequence in which this command should run
        /// </summary>
        int SequenceOrder { get; }
    }
}
