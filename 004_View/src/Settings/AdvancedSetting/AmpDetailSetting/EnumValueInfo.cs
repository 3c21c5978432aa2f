namespace View.Settings.AdvancedSetting.AmpDetailSetting
{
	/// <summary>
	/// Each BANK group runs BANK0 to BANK3 in consecutive values. Adding a bank number to the BANK0
	/// member gives that bank's member; for example, HighTH0 + 2 is HighTH2. Inserting an
	/// item inside a group breaks this.
	/// </summary>
	public enum EnumValue
	{
		SamplingRate,

		HighTH0,

		HighTH1,

		HighTH2,

		HighTH3,

		LowTH0,

		LowTH1,

		LowTH2,

		LowTH3,

		Calculation,

		Thickness,

		Analog,

		AverageRate,

		ZeroDisplay0,

		ZeroDisplay1,

		ZeroDisplay2,

		ZeroDisplay3,

		Scaling0,

		Scaling1,

		Scaling2,

		Scaling3,

		ScalingHigh0,

		ScalingHigh1,

		ScalingHigh2,

		ScalingHigh3,

		ScalingLow0,

		ScalingLow1,

		ScalingLow2,

		ScalingLow3,

		ScalingMeasurement,

		ScalingDisplayBefore1,

		ScalingDisplayAfter1,

		ScalingDisplayBefore2,

		ScalingDisplayAfter2,

		Detection,

		MeasDirection,

		Difference,

		DifferenceCalculation,

		OutputLogic,

		Hold,

		TriggerLevel,

		TimerMode,

		TimerTime,

		Hysteresis,

		InputSelect,

		ExternalInput,

		ZeroMemory,

		Synchronization,

		KeepFunction,

		KeepCount,

		AnalogInitialOutput_1_5,

		AnalogInitialOutput_5_5,

		AnalogInitialOutput_0_5,

		AnalogInitialOutput_4_20,

		DisplayReverse,

		DisplayOnOff,

		Digits,

		HeadDisplay,

		StartDisplay,

		KeyLock,

		CurrentBank,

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
		EnumValueMax
	}
}
