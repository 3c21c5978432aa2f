namespace View.Common.Lib
{
	/// <summary>
	/// Commands for the sensor amplifier and network unit. Members take implicit values from zero,
	/// so inserting one shifts every later value.
	/// </summary>
	public enum EnumSettingCommand
	{
		/// <summary>
		/// 初期化
		/// </summary>
		Initialize,

		/// <summary>
		/// ゼロリセット
		/// </summary>
		ZeroReset,

		/// <summary>
		/// LDオンオフ
		/// </summary>
		LDOnOff,

		/// <summary>
		/// TIMINGオンオフ
		/// </summary>
		TimingOnOff,

		/// <summary>
		/// FIND MEオンオフ
		/// </summary>
		FindMeOnOff,

		/// <summary>
		/// サイクルティーチング
		/// </summary>
		CycleTeaching,

		/// <summary>
		/// スレッショルドティーチング
		/// </summary>
		ThreshTeaching,

		/// <summary>
		/// リセット
		/// </summary>
		Reset,

		/// <summary>
		/// NWU初期化
		/// </summary>
		NWU_Initialize,

		/// <summary>
		/// NWUリスタート
		/// </summary>
		NWU_Restart,
	}

}
