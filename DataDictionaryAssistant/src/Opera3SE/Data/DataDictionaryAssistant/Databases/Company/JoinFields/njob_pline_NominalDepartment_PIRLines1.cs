/*
 * Describes one join condition as a stateless object whose explicit IDataDictionaryJoinField
 * getters return constants. Callers must hold it as that interface to read them.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class njob_pline_NominalDepartment_PIRLines1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Both sides are typed Column, so the child column pl_job is matched with the parent
		/// column no_job.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "pl_job";
			}
		}

		FieldJoinValueTypes IDataDictionaryJoinField.ParentJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		string IDataDictionaryJoinField.ParentValue
		{
			get
			{
				return "no_job";
			}
		}
	}
}
