/*
 * Models one permission entry with two required text elements, a role and an access value, placed
 * first and second in an unnamed section.
 */
namespace Pegasus.Opera3SE.DataDictionaryHelper.Models
{
    public class DDItemPermissionModel : BaseModel
    {
        #region Overrides

        /// <summary>
        /// The role serves as the id, so two entries with the same role share one id.
        /// </summary>
        public override string GetElementId()
        {
            return this[PermissionElement.Role].Value;
        }

        #endregion

        #region Constructors / Initialisation
        public DDItemPermissionModel()
        {
            AddModelElement(PermissionElement.Role.ToString(), "Role")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .InSection(string.Empty, 1);      
            AddModelElement(PermissionElement.Access.ToString(), "Access")
                .WithElementType(ElementValueType.Text)
                .WithRequired(true)
                .InSection(string.Empty, 2);
        }
        #endregion

        #region Model Elements

        public DDElementModel this[PermissionElement element]
        {
            get { return this[element.ToString()]; }
            set { this[element.ToString()] = value; }
        }

        #endregion

        #region Abstract Class Implementations

        protected override string ParentElementName { get { return "Permission"; } }

        #endregion
    }
}
