namespace View.Common.Enums
{
	public static class AverageRate
	{
		/// <summary>
		/// 平均回数の列挙型: the amp's code n stands for 2^n samples, 0 to 12.
		/// </summary>
		public enum EnumAverageRate
		{
			_1,
			_2,
			_4,
			_8,
			_16,
			_32,
			_64,
			_128,
			_256,
			_512,
			_1024,
			_2048,
			_4096
		}

		/// <summary>
		/// Fixed text (the number of samples); unlisted values give an empty string.
		/// </summary>
		public static string GetName(EnumAverageRate value)
		{
			if (value < EnumAverageRate._1 || value > EnumAverageRate._4096)
			{
				return "";
			}
			return (1 << (int)value).ToString();
		}
	}
}
