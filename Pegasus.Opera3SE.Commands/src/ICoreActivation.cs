using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the Core's server instance
    /// </summary>
    public interface ICoreActivation
    {
        /// <summary>
        /// Returns the available features/modules as a structure of flag names and values
        /// </summary>
        /// <returns></returns>
        Dictionary<string, bool> GetFlags();

        /// <summary>
        /// Returns the available countable quantities of features/modules
        /// </summary>
        /// <returns></returns>
        Dictionary<string, int> GetCountables();

        /// <summary>
        /// Returns the available descriptive properties
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> GetDescriptives();

        /// <summary>
        /// Returns possible dates of a few important activation events, Note that if the activation
        /// period is expired the dates here will be well in the past.
        /// </summary>
        /// <returns></returns>
        Dictionary<string, DateTime> GetDates();
    }
}
