namespace View.Settings.AdvancedSetting.AmpDetailSetting
{
	/// <summary>
	/// Each BANK group runs BANK0 to BANK3 in consecutive values. Adding a bank number to the BANK0
	/// member gives that bank's member; for example, BANK0_HighTH + 2 is BANK2_HighTH. Inserting an
	/// item inside a group breaks this.
	/// </summary>
	public enum EnumValueInfo
	{
		SamplingRate,

		BANK0_HighTH,

		BANK1_HighTH,

		BANK2_HighTH,

		BANK3_HighTH,

		BANK0_LowTH,

		BANK1_LowTH,

		BANK2_LowTH,

		BANK3_LowTH,

		AdjustmentOperation,

		Tickness,

		AnalogOutput,

		Average,

		BANK0_ZeroResetDisplay,

		BANK1_ZeroResetDisplay,

		BANK2_ZeroResetDisplay,

		BANK3_ZeroResetDisplay,

		BANK0_AnalogOutputScaling,

		BANK1_AnalogOutputScaling,

		BANK2_AnalogOutputScaling,

		BANK3_AnalogOutputScaling,

		BANK0_AnalogOutputHighTH,

		BANK1_AnalogOutputHighTH,

		BANK2_AnalogOutputHighTH,

		BANK3_AnalogOutputHighTH,

		BANK0_AnalogOutputLowTH,

		BANK1_AnalogOutputLowTH,

		BANK2_AnalogOutputLowTH,

		BANK3_AnalogOutputLowTH,

		MeasurementScaling,

		DisplayBeforeScaling1,

		DisplayAfterScaling1,

		DisplayBeforeScaling2,

		DisplayAfterScaling2,

		DetectionSurface,

		MeasuredValueDirection,

		Differential,

		DifferentialCycle,

		OutputLogic,

		Hold,

		SelfTriggerLevel,

		TimerMode,

		TimerTime,

		HysteresisWidth,

		InputSwichType,

		OuterInput,

		ZeroResetMemory,

		Synchronization,

		KeepFunction,

		KeepCount,

		ClampLevel1Vto5V,

		ClampLevel5V,

		ClampLevel0Vto5V,

		ClampLevel4mAto20mA,

		Reverse,

		Brightness,

		Digits,

		HeadDisplayMode,

		StartDisplay,

		KeyLock,

		SelectedBank,

		Language,

		SettingIntersection,

		HeadVersion,

		AmpVersion,

		HeadSerialNo,

		AmpSerialNo,

		/// <summary>
		/// Keep this member last. Its value, 67, equals the number of items above it, so new items
		/// go above it.
		/// </summary>
		EnumValueInfo_LAST_ITEM
	}
}
