/*
 * Describes a service by its name, a description and a Mandatory flag; the enum indexer maps each
 * enum value to its string element key.
 */
namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
	public class DDPwxServiceModel : BaseModel
	{
		#region Element enum
		/// <summary>
		/// These member names are the element keys, so renaming one changes the key used for
		/// lookups.
		/// </summary>
		public enum PwxServiceElement
		{
			ServiceName,
			Description,
			Mandatory
		}

		public DDElementModel this[PwxServiceElement element]
		{
			get { return this[element.ToString()]; }
			set { this[element.ToString()] = value; }
		}
		#endregion

		#region Constructor
		public DDPwxServiceModel()
		{
			// The name is required and can only be edited while the service is new.
			AddModelElement(PwxServiceElement.ServiceName.ToString(), "Name")
				.WithElementType(ElementValueType.Text)
				.WithRequired(true)
				.WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);

			AddModelElement(PwxServiceElement.Description.ToString(), "Description")
				.WithElementType(ElementValueType.MultilineText);

			AddModelElement(PwxServiceElement.Mandatory.ToString(), "Mandatory")
				.WithElementType(ElementValueType.Boolean);
		}
		#endregion

		/// <summary>
		/// Plain numeric id kept next to the elements; none of this class's own methods use it.
		/// </summary>
		public int O3PwxServiceId { get; set; }
	}
}
