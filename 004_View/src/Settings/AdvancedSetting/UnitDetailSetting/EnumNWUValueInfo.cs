/*
 * Numbers the NWU address, time, logging, external I/O and version items from zero upward.
 */
namespace View.Settings.AdvancedSetting.UnitDetailSetting
{
	public enum EnumNWUValueInfo
	{
		MyIPAddress,

		MySubnetMask,

		NTPAddress,

		TimeZone,

		TimeConfig,

		TimeFormat,

		LogDataSize,

		LogThinningNumber,

		OverWriteMode,

		LogStartCondition,

		LogStartCH,

		LogStartJudge,

		LogStopCondition,

		LogStopCH,

		LogStopJudge,

		SammplingTime,

		LogDelayTime,

		/// <summary>
		/// LogOutput01 to LogOutput20 are consecutive, so LogOutput01 plus 4 is LogOutput05.
		/// </summary>
		LogOutput01,

		LogOutput02,

		LogOutput03,

		LogOutput04,

		LogOutput05,

		LogOutput06,

		LogOutput07,

		LogOutput08,

		LogOutput09,

		LogOutput10,

		LogOutput11,

		LogOutput12,

		LogOutput13,

		LogOutput14,

		LogOutput15,

		LogOutput16,

		LogOutput17,

		LogOutput18,

		LogOutput19,

		LogOutput20,

		ExternalInput01,

		ExternalInput02,

		ExternalOutput01,

		ExternalOutput02,

		UnitVersion,

		SerialNumber,

		HardwareVersion,

		SofwareVersion,

		TotalPowerOnTime,


		/// <summary>
		/// Sits after all 46 items, so its value, 46, counts them.
		/// </summary>
		Enum_LAST_ITEM
	}
}
