namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// The run modes a command can be asked to run in (the header's RunMode, before any ':')
    /// </summary>
    public enum CommandRunMode
    {
        Sync,
        Async,
        GAsync,
        Planned
    }
}
