/*
 * Describes a table by its Name and KeyField elements, and uses the Name value as its element id.
 */
namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
	public class DDPwxTableModel : BaseModel
	{
		#region Element enum
		public enum PwxTableElement
		{
			Name,
			KeyField
		}

		public DDElementModel this[PwxTableElement element]
		{
			get { return this[element.ToString()]; }
			set { this[element.ToString()] = value; }
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// This entry's parent element name is "Service".
		/// </summary>
		protected override string ParentElementName { get { return "Service"; } }

		public override string GetElementId()
		{
			return this[PwxTableElement.Name].Value;
		}
		#endregion

		#region Constructor
		public DDPwxTableModel()
		{
			// The element key is Name, but the label shown is "Id".
			AddModelElement(PwxTableElement.Name.ToString(), "Id")
				.WithElementType(ElementValueType.Text)
				.WithRequired(true)
				.WithUserEditibility(UserEditableTypes.ReadOnlyUnlessNew);

			// The key field is optional free text.
			AddModelElement(PwxTableElement.KeyField.ToString(), "Key")
				.WithElementType(ElementValueType.Text);
		}
		#endregion
	}
}
