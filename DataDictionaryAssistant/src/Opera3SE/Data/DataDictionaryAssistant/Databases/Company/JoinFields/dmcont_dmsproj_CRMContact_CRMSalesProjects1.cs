/*
 * Links parent column iContactID to child column dmcont_iDMContactID, both typed
 * FieldJoinValueTypes.Field. The interface therefore exposes the two column names directly as the
 * join values.
 */
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{	
	public class dmcont_dmsproj_CRMContact_CRMSalesProjects1 : IDataDictionaryJoinField
	{
		public string ParentTableField => "iContactID";
		public string ChildTableField => "dmcont_iDMContactID";
		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType => FieldJoinValueTypes.Field;
		string IDataDictionaryJoinField.ParentValue => ParentTableField;
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType => FieldJoinValueTypes.Field;
		/// <summary>
		/// The child column name carries a dmcont_ prefix that the parent name lacks.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue => ChildTableField;
	}
}
