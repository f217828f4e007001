/*
 * Two enums map report orientation and report type to stored text; member Protrait serialises as
 * "Portrait", and the empty string maps to Unknown in both.
 */
using System;
using System.Runtime.Serialization;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    public enum SystemReportManagerOrientationEnums : UInt64
    {
		[EnumMember(Value = "Portrait")]
		Protrait = 16244596370349218524, // Portrait

		[EnumMember(Value = "Landscape")]
		Landscape = 17392477508363836801, // Landscape
		
        [EnumMember(Value = "")]
		Unknown = 16785132881343879304 // Totally unknown
    }

    /// <summary>
    /// Its Unknown value matches the orientation enum's Unknown.
    /// </summary>
    public enum SystemReportManagerReportTypeEnums : UInt64
    {
		[EnumMember(Value = "List")]
		List = 7355078772092887630, // List
		
        [EnumMember(Value = "Summary")]
		Summary = 2144665153442022953, // Summary

        [EnumMember(Value = "")]
		Unknown = 16785132881343879304 // Totally unknown
    }

}
