/*
 * Defines four named decimal codes, numbered 1 to 4. Because they are decimal, they can be
 * compared with decimal values without conversion.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class RectfdAllocTranRecordSourceCodes
    {
        public const decimal Palloc = 1;
        public const decimal Ptran = 2;
        public const decimal Aentry = 3;
        public const decimal Atran = 4;
    }
}
