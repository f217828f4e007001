/*
 * Defines a single join column pair from parent column AcCode to child column StockCode. Both
 * sides are FieldJoinValueTypes.Field, so ParentValue and ChildValue return those column names
 * unchanged.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	public class cname_cline_StockItemAssembly_BOMWOrderLines1 : IDataDictionaryJoinField
	{
		public string ParentTableField => "AcCode";
		public string ChildTableField => "StockCode";
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		/// <summary>
		/// Returns the column name held in ParentTableField, so changing that property also changes
		/// what the interface reports.
		/// </summary>
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
