/*
 * Maps desktop styles to stored text; member Streched serialises as "Stretched", while the same
 * value in SystemUserControlDesktopImageStyleEnums serialises as "Streched".
 */
using System;
using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{

    public enum SystemCompanyControlDesktopStyleEnums : UInt64
    {
		[EnumMember(Value = "Centred")]
		Centred = 10808244558855700793, // Centred

		[EnumMember(Value = "Tiled")]
		Tiled = 11415034544503589426, // Tiled

		[EnumMember(Value = "Stretched")]
		Streched = 5406185685236477612, // Stretched

		[EnumMember(Value = "")]
		Unknown = 16785132881343879304 // Totally unknown
    }

}
