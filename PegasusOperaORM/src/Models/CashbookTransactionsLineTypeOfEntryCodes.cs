/*
 * Holds the numeric codes for cashbook transaction line entry types as decimal constants numbered
 * 1 to 8, one per payment, receipt, refund or transfer kind, so comparing them with decimal values
 * needs no cast.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Transactions;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class CashbookTransactionsLineTypeOfEntryCodes
    {
        public const decimal
            NominalPayment = 1,
            NominalReceipt = 2,
            SalesRefund = 3,
            SalesReceipt = 4,
            PurchasePayment = 5,
            PurchaseRefund = 6,
            PayrollPayment = 7,
            BankTransfer = 8;
    }
}
