using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

// *****************************************************************
// Custom class file for easy updating of the auto-generated class.
// *****************************************************************

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class CashbookEcbDataMapping
    {
    }
}
