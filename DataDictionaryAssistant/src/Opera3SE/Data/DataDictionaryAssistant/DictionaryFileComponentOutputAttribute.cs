// Written for this build: the attribute and enum the join field classes are marked with; no file of
// the first commit holds them. Only the members those classes use.
using System;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant
{
    /// <summary>
    /// The dictionary database a generated component belongs to.
    /// </summary>
    public enum DataDictionaryDatabase
    {
        Company,
        System
    }

    /// <summary>
    /// Names the dictionary file a generated join component came from: its database, the parent and
    /// child tables and the names the two sides carry in the file.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DictionaryFileComponentOutputAttribute : Attribute
    {
        public DictionaryFileComponentOutputAttribute(DataDictionaryDatabase database, string parentTableName, string childTableName, string parentName, string childName)
        {
            Database = database;
            ParentTableName = parentTableName;
            ChildTableName = childTableName;
            ParentName = parentName;
            ChildName = childName;
        }

        public DataDictionaryDatabase Database { get; }

        public string ParentTableName { get; }

        public string ChildTableName { get; }

        public string ParentName { get; }

        public string ChildName { get; }
    }
}
