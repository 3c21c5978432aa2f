namespace View.Common.Enums
{
	public static class AmpSettingStartDisplay
	{
		/// <summary>
		/// ディスプレイ再通電時の表示（親機）: the same codes and names as AmpSettingStartChildDisplay.
		/// </summary>
		public enum EnumStartDisplay
		{
			Normal,
			High,
			Low,
			Reso = 4,
			Real = 5,
			CH = 6,
			Zoom = 7,
		}

		public static string GetName(EnumStartDisplay value)
		{
			return AmpSettingStartChildDisplay.GetName((AmpSettingStartChildDisplay.EnumStartDisplay)value);
		}
	}
}
