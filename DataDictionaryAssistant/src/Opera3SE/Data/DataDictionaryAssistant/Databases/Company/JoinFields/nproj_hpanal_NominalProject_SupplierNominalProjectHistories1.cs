/*
 * Describes one join condition as a stateless object whose explicit IDataDictionaryJoinField
 * getters return constants, so it is readable only through that interface.
 */
namespace Pegasus.Opera3SE.Data.DataDictionaryAssistant.Databases.Company.JoinFields
{
	using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;

	public class nproj_hpanal_NominalProject_SupplierNominalProjectHistories1 : IDataDictionaryJoinField
	{
		FieldJoinValueTypes IDataDictionaryJoinField.ChildJoinType
		{
			get
			{
				return FieldJoinValueTypes.Column;
			}
		}

		/// <summary>
		/// Both sides are typed Column, which pairs the child column pa_project with the parent
		/// column nr_project.
		/// </summary>
		string IDataDictionaryJoinField.ChildValue
		{
			get
			{
				return "pa_project";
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
				return "nr_project";
			}
		}
	}
}
