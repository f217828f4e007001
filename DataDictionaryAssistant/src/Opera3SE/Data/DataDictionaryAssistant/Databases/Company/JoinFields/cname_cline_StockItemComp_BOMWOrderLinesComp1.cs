/*
 * Supplies the AcCode to StockCode column pair for the component join. Both sides are typed
 * FieldJoinValueTypes.Field, so the interface values are simply the two column names.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	public class cname_cline_StockItemComp_BOMWOrderLinesComp1 : IDataDictionaryJoinField
	{
		public string ParentTableField => "AcCode";
		public string ChildTableField => "StockCode";
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		/// <summary>
		/// Returns the same string as ChildTableField, so the two properties cannot disagree.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
