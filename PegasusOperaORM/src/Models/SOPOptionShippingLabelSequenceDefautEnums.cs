/*
 * Lists the shipping-label sequence default choices; NoDefault shares its ulong value with the
 * date-default enum, so the two cannot be told apart by value alone.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionShippingLabelSequenceDefautEnums : ulong
    {
        NoDefault = 8209988818649522958ul,
        Orders = 5324753933420348020ul,
        Deliveries = 7806121406616994316ul,
        Invoices = 5773661716238232060ul,
        DeliveriesAndInvoices = 810113343044060404ul,
        Unknown = 16785132881343879304ul
    }
}
