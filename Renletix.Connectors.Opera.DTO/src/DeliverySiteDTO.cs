/*
 * Cache item with an address that the constructor creates empty, so Address is not null unless it
 * is reassigned.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class DeliverySiteDTO : CacheItemDTO
    {
        public DeliverySiteDTO()
        {
            Address = new AddressDTO();
        }

        public AddressDTO Address { get; set; }
    }
}
