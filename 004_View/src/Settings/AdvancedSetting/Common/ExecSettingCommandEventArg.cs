using System;
using View.Common.Lib;

namespace View.Settings.AdvancedSetting.Common
{
	/// <summary>
	/// A command asked for by a detail setting screen; the Setting host carries it out.
	/// </summary>
	public class ExecSettingCommandEventArg : EventArgs
	{
		/// <summary>対象AMPのCH（0始まり）</summary>
		public int Channel { get; set; }

		/// <summary>コマンド種別</summary>
		public EnumSettingCommand CommandType { get; set; }

		/// <summary>整数パラメータ（ON/OFF等）</summary>
		public int ParamL { get; set; }

		/// <summary>実数パラメータ（表示単位の閾値等）</summary>
		public double ParamD { get; set; }
	}
}
