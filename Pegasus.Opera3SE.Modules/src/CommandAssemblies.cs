/*
 * Holds a fixed list of command assembly files, each with a DitAppropriate and a MustExist flag,
 * and returns filtered copies of it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Modules
{
    public static class CommandAssemblies
    {
        /// <summary>
        /// With ditAppropriateOnly false every entry passes, giving all four. With true, only
        /// entries with DitAppropriate set pass, which here is just OperaDips.dll. ToList builds a
        /// new list on each call.
        /// </summary>
        public static List<CommandAssembly> GetList(bool ditAppropriateOnly = false)
        {
            return _listCache
                .Where(x => x.DitAppropriate || !ditAppropriateOnly)
                .ToList();
        }

        private static readonly List<CommandAssembly> _listCache = new List<CommandAssembly>
        {
            new CommandAssembly("OperaDips.dll"),
            new CommandAssembly("OperaServiceHelpers.dll", false),

            new CommandAssembly("Additional1\\Newtonsoft.json.dll", false, false),
            new CommandAssembly("Additional1\\Renletix.dll", false, false)
        };



    }

    public class CommandAssembly
    {
        public string FileName { get; private set; }
        public bool DitAppropriate { get; private set; }
        public bool MustExist { get; private set; }

        public CommandAssembly(string filename, bool ditAppropriate = true, bool mustExist = true)
        {
            FileName = filename;
            DitAppropriate = ditAppropriate;
            MustExist = mustExist;
        }
    }
}
