/*
 * Describes one database for generation: its class and database names plus the table, data query
 * and join class names that belong to it. None of these collections is initialized here, so each
 * stays null until a builder assigns it.
 */
using Pegasus.Opera3SE.DataDictionaryHelper;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Models.DataDictionaryAssistant
{
    class DataDictionaryAssistantDatabaseModel 
    {
        public string ClassName { get; set; }
        public string DatabaseName { get; set; }
        public Dictionary<string, string> TableClasses { get; set; }
        public List<string> DataQueryClasses { get; set; }
        /// <summary>
        /// Parent Table class name, child table class name, join class name
        /// </summary>
        public List<Tuple<string, string, string>> JoinClasses { get; set; }
    }
}
