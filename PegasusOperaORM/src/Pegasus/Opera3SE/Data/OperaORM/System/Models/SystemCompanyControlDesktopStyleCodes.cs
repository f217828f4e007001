/*
 * Defines three decimal constants that name desktop style codes 0, 1 and 2, so code can compare or
 * assign a style by name instead of by a bare number.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    public static class SystemCompanyControlDesktopStyleCodes
    {
        public const decimal Centred = 0;
        public const decimal Tiled = 1;
        public const decimal Streched = 2;
    }

}
