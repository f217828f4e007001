/*
 * Lists the transferred states; no, No and Yes reuse the yes/no values, while Advanced has a ulong
 * value of its own.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesNominalTransferTransferredEnums : ulong
    {
        no = 5383315326261240703ul,
        No = 2701572388682988986ul,
        Yes = 5362362551862610835ul,
        Advanced = 12516815970427561371ul,
        Unknown = 16785132881343879304ul
    }
}
