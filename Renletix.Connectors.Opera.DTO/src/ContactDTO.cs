/*
 * Holds a telephone and an email, and SupplierDTO creates an empty instance by default.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class ContactDTO
    {
        public string Telephone { get; set; }

        public string Email { get; set; }
    }
}
