namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Per-command instance metadata node values
    /// </summary>
    public interface IServerCommandData
    {
        /// <summary>
        /// Unique name of the command 
        /// </summary>
        string Name { get;  }

        /// <summary>
        /// Meaningful description of command purpose (for administrator screens and help)
        /// </summary>
        string Description { get;  }

        /// <summary>
        /// Command's author's company name name 
        /// </summary>
        string Author { get;  }

        /// <summary>
        /// Comma separated list of allowed caller roles. Callers not defining their role will only be allowed if listed here
        /// </summary>
        string AllowCallerRoles { get;  }

        /// <summary>
        /// Comma separated list of allowed caller user types (session or core-instance-level user type).
        /// </summary>
        string AllowUserTypes { get;  }

        /// <summary>
        /// Comma separated list of recognised run modes or specialisations
        /// </summary>
        string AllowRunModes { get;  }

        /// <summary>
        /// Comma separated list of recognised message detail class type names that this command accepts
        /// </summary>
        string AllowDetailTypes { get;  }

        /// <summary>
        /// Controls whether this command overrides instances loaded from the same interface which have a lower priority 
        /// </summary>
        bool AllowOverride { get;  }

        /// <summary>
        /// If true, will allow this command to be used even if there has not been an activation has been provided.
        /// Default is false - command will fail unless there is a valid activation.
        /// </summary>
        bool AllowWhenNotActivated { get; }
    }
}
