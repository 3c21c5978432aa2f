namespace View.Monitoring.Monitoring
{
#pragma warning disable IDE1006
	/// <summary>
	/// アダプターごと センサータイプの列挙型
	/// </summary>
	public enum DisplaySensorNumMaxEnum
	{
		/// <summary>
		/// 4
		/// </summary>
		Four = 4,

		/// <summary>
		/// 16
		/// </summary>
		Sixteen = 16,
	}
}
