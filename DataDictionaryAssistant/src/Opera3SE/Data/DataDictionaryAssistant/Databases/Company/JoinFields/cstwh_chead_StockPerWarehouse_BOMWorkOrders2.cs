/*
 * Gives the second column pair of the cstwh_chead join, from parent StockCode to child
 * AssemblyCode. The two sides use different column names.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	public class cstwh_chead_StockPerWarehouse_BOMWorkOrders2 : IDataDictionaryJoinField
	{
		public string ParentTableField => "StockCode";
		public string ChildTableField => "AssemblyCode";
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		/// <summary>
		/// The parent side is StockCode while the child side is AssemblyCode, so the interface
		/// values are not interchangeable.
		/// </summary>
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
