using System;

namespace View.Settings.AdvancedSetting.Common
{
	/// <summary>
	/// 全バンク表示フラグ変更イベント引数
	/// </summary>
	public class BankShowModeChangeEventArg : EventArgs
	{
		/// <summary>true: 全バンク表示</summary>
		public bool ShowAll { get; set; }
	}
}
