using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Constants
{
	/// <summary>
	/// Paths within the support and debugging directory to key sub folders and files
	/// </summary>
	public class ClientSupportFilePaths
	{
		/// <summary>
		/// List of folders
		/// </summary>
		public static class Folders
		{
			/// <summary>
			/// The data dictionary
			/// </summary>
			public const string DataDictionary = "DataDictionary";

			/// <summary>
			/// The SQL data dictionary
			/// </summary>
			public const string SqlDataDictionary = "SqlDataDictionary";
			/// <summary>
			/// Gets all.
			/// </summary>
			/// <returns>System.String[].</returns>
			public static string[] GetAll()
			{
				// Returns the folder names in the order they are declared.
				return new string[] { DataDictionary, SqlDataDictionary };
			}
		}

		/// <summary>
		/// List of data dictionary files within the data dictionary folder
		/// </summary>
		public static class DataDictionaryFiles
		{
			/// <summary>
			/// The configuration group
			/// </summary>
			public const string ConfigGroup = "configgrp.seeding";
			/// <summary>
			/// The configuration item
			/// </summary>
			public const string ConfigItem = "configitem.seeding";
			/// <summary>
			/// The container
			/// </summary>
			public const string Container = "container.seeding";
			/// <summary>
			/// The field
			/// </summary>
			public const string Field = "field.seeding";
			/// <summary>
			/// The foreign key
			/// </summary>
			public const string ForeignKey = "foreignkey.seeding";
			/// <summary>
			/// The module
			/// </summary>
			public const string Module = "module.seeding";
			/// <summary>
			/// The pds context
			/// </summary>
			public const string PDSContext = "dscntxts.seeding";
			/// <summary>
			/// The pds table
			/// </summary>
			public const string PDSTable = "dstables.seeding";
			/// <summary>
			/// The pds field
			/// </summary>
			public const string PDSField = "dsfields.seeding";
			/// <summary>
			/// The pds field context
			/// </summary>
			public const string PDSFieldContext = "dsfcntx.seeding";
			/// <summary>
			/// The pds data item
			/// </summary>
			public const string PDSDataItem = "dsrepdat.seeding";
			/// <summary>
			/// The rep base
			/// </summary>
			public const string RepBase = "repbase.seeding";
			/// <summary>
			/// The rep calc
			/// </summary>
			public const string RepCalc = "repcalc.seeding";
			/// <summary>
			/// The rep field
			/// </summary>
			public const string RepField = "repfield.seeding";
			/// <summary>
			/// The rep join
			/// </summary>
			public const string RepJoin = "repjoin.seeding";
			/// <summary>
			/// The service
			/// </summary>
			public const string Service = "service.seeding";
			/// <summary>
			/// The service field
			/// </summary>
			public const string ServiceField = "srv_field.seeding";
			/// <summary>
			/// The service table
			/// </summary>
			public const string ServiceTable = "srv_table.seeding";
			/// <summary>
			/// The table
			/// </summary>
			public const string Table = "table.seeding";
			/// <summary>
			/// The tag
			/// </summary>
			public const string Tag = "tag.seeding";
			/// <summary>
			/// The unique id
			/// </summary>
			public const string UniqueId = "uniqueid.seeding";
			/// <summary>
			/// Gets all.
			/// </summary>
			/// <returns>System.String[].</returns>
			public static string[] GetAll()
			{
				// Returns the general data dictionary seeding files. The PDS file constants are
				// declared above but do not appear in this array.
				return new string[] {ConfigGroup,
									 ConfigItem,
									 Container,
									 Field,
									 ForeignKey,
									 Module,
									 RepBase,
									 RepCalc,
									 RepField,
									 RepJoin,
									 Service,
									 ServiceField,
									 ServiceTable,
									 Table,
									 Tag,
									 UniqueId };
			}
		}

		/// <summary>
		/// Seeding file names within the SQL data dictionary folder. Each constant is a file name
		/// only, without a folder path.
		/// </summary>
		public static class SqlDataDictionaryFiles
		{
			/// <summary>
			/// The field list
			/// </summary>
			public const string FieldList = "fieldlists.seeding";
			/// <summary>
			/// The field name
			/// </summary>
			public const string FieldName = "fieldname.seeding";
			/// <summary>
			/// The index list
			/// </summary>
			public const string IndexList = "indexlists.seeding";
			/// <summary>
			/// The index name
			/// </summary>
			public const string IndexName = "indexname.seeding";
			/// <summary>
			/// The primary keys
			/// </summary>
			public const string PrimaryKeys = "primarykeys.seeding";
			/// <summary>
			/// The unique identifier
			/// </summary>
			public const string UniqueId = "sqldduniqueid.seeding";
			/// <summary>
			/// The SQLdefinition
			/// </summary>
			public const string SqlDefinition = "sqldefinition.seeding";
			/// <summary>
			/// The index fields
			/// </summary>
			public const string IndexFields = "sqlindexfields.seeding";
			/// <summary>
			/// The table defaults
			/// </summary>
			public const string TableDefaults = "tabledefaults.seeding";
			/// <summary>
			/// The table list
			/// </summary>
			public const string TableList = "tablelists.seeding";
			/// <summary>
			/// The table name
			/// </summary>
			public const string TableName = "tablename.seeding";
			/// <summary>
			/// The excluded update field list
			/// </summary>
			public const string ExcludedUpdateFieldList = "updexcllist.seeding";
			/// <summary>
			/// The where clauses
			/// </summary>
			public const string WhereClauses = "whereclauselists.seeding";
			/// <summary>
			/// Gets all.
			/// </summary>
			/// <returns>System.String[].</returns>
			public static string[] GetAll()
			{
				// Contains every constant declared in this class. A new file constant must also be
				// added here to be included by callers that enumerate the folder.
				return new string[] {FieldList,
									 FieldName,
									 IndexList,
									 IndexName,
									 PrimaryKeys,
									 UniqueId,
									 SqlDefinition,
									 IndexFields,
									 TableDefaults,
									 TableList,
									 TableName,
                                     ExcludedUpdateFieldList,
									 WhereClauses };
			}
		}
	}
}
