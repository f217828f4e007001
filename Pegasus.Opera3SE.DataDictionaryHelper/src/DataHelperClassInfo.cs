/*
 * Serializable descriptions of a class's methods for code generation. A class entry holds a name,
 * a namespace and its method entries, and each method entry holds its return type and its
 * parameter entries. Both the method and parameter constructors unwrap Nullable<T> to T and record
 * the nullability separately. GetFullSignature joins a method's parameters into a single readable
 * signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper
{
    [Serializable]
    public class DataHelperClassInfo
    {
        public List<DataHelperMethodInfo> Methods { get; set; } = new List<DataHelperMethodInfo>();

        public DataHelperClassInfo(string name, string classNamespace)
        {
            Name = name;
            Namespace = classNamespace;
        }

        public string Name { get; set; }
        public string Namespace { get; set; }
        /// <summary>
        /// Worked example: Name "Customer" and Namespace "Data.Models" give "Customer
        /// (Data.Models)".
        /// </summary>
        public string FullName { get { return $"{Name} ({Namespace})"; } }
    }

    [Serializable]
    public class DataHelperMethodInfo
    {
        public List<DataHelperParameterInfo> Parameters { get; set; } = new List<DataHelperParameterInfo>();

        public DataHelperMethodInfo(string name, Type dataType)
        {
            Name = name;

            // For int? the type's Name is "Nullable`1" and GenericTypeArguments[0] is Int32, so
            // DataType becomes "System.Int32" and IsNullable becomes true. A Nullable-named type
            // with no type arguments falls through to the else branch.
            if (dataType.Name.StartsWith("Nullable") && dataType.GenericTypeArguments.Length > 0)
            {
                DataType = dataType.GenericTypeArguments[0].FullName;
                IsNullable = true;
            }
            else
            {
                DataType = dataType.FullName;
                IsNullable = false;
            }
        }

        public string Name { get; set; }
        public string DataType { get; set; }
        public bool IsNullable { get; set; }
        /// <summary>
        /// The constructor does not set this flag, so it stays false until it is assigned.
        /// </summary>
        public bool IsLambdaFriendly { get; set; }

        public string GetFullSignature(bool includeFullDataTypes = false)
        {
            // Example: method "Get" with parameters (int? id, string code) gives "Get (Int32? id,
            // String code)", or "Get (System.Int32 id, System.String code)" with full types. The
            // full form drops the "?" marker.
            return $"{Name} ({string.Join(", ", Parameters.Select(p => { return (includeFullDataTypes ? p.DataTypeFullName : p.DataType) + " " + p.Name; }))})";
        }
    }

    [Serializable]
    public class DataHelperParameterInfo
    {
        public DataHelperParameterInfo(string name, Type parameterType)
        {
            Name = name;

            if (parameterType.Name.StartsWith("Nullable") && parameterType.GenericTypeArguments.Length > 0)
            {
                // The short name carries a "?" marker, but the full name is the bare underlying
                // type, so IsNullable is the only nullability signal alongside DataTypeFullName.
                DataType = parameterType.GenericTypeArguments[0].Name + "?";
                DataTypeFullName = parameterType.GenericTypeArguments[0].FullName;
                IsNullable = true;
            }
            else
            {
                DataType = parameterType.Name;
                DataTypeFullName = parameterType.FullName;
                IsNullable = false;
            }
        }

        public string Name { get; set; }
        public string DataType { get; set; }
        public string DataTypeFullName { get; set; }
        public bool IsNullable { get; set; }
    }
}
