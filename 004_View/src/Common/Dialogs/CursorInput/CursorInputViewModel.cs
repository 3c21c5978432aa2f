/*
 * Lets the user enter a number between a minimum and a maximum, rounded to a fixed count of
 * decimals. Init must be called first: it stores the range and the digit count and fills InputText
 * with the rounded start value. OK parses the text in the current culture and keeps the dialog
 * open with a warning when parsing fails or the value is out of range. Otherwise it stores the
 * rounded value in InputValue and closes the dialog with true.
 */
using System;
using System.Globalization;
using System.Windows;
using View.Common.BaseClass;
using View.Common.Lib;
using View.Properties;

namespace View.Common.Dialogs.CursorInput
{
	/// <summary>
	/// 数値入力ダイアログのViewModel: a value between Min and Max with a fixed number of decimals
	/// </summary>
	public class CursorInputViewModel : ViewModelBase, IDisposable
	{
		private string _title = string.Empty;
		private string _inputText = string.Empty;
		private double _min;
		private double _max;
		private int _decimalDigit;
		private DelegateCommand<Window> _okCommand;
		private DelegateCommand<Window> _cancelCommand;

		/// <summary>タイトル</summary>
		public string Title
		{
			get { return _title; }
			set { SetProperty(ref _title, value); }
		}

		/// <summary>入力文字列</summary>
		public string InputText
		{
			get { return _inputText; }
			set { SetProperty(ref _inputText, value); }
		}

		/// <summary>確定した入力値</summary>
		public double InputValue { get; private set; }

		/// <summary>
		/// 初期値、範囲、小数点以下桁数の設定
		/// </summary>
		public void Init(double value, double min, double max, int decimalDigit)
		{
			_min = min;
			_max = max;
			_decimalDigit = decimalDigit;
			// For example, value 1.23456 with 2 digits gives 1.23, shown as "1.23" with the
			// culture's decimal separator.
			InputValue = Math.Round(value, decimalDigit);
			InputText = InputValue.ToString("F" + decimalDigit, CultureInfo.CurrentCulture);
		}

		/// <summary>OK: checks the range, keeps the value and closes with true</summary>
		public DelegateCommand<Window> OkCommand
		{
			get { return _okCommand ?? (_okCommand = new DelegateCommand<Window>(win => ok(win))); }
		}

		/// <summary>キャンセル: closes with false</summary>
		public DelegateCommand<Window> CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand<Window>(win => win.DialogResult = false)); }
		}

		private void ok(Window window)
		{
			double value;
			// The bounds are inclusive, so a value equal to _min or _max passes. The check runs on
			// the parsed value before it is rounded.
			if (!double.TryParse(InputText, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
				|| value < _min || _max < value)
			{
				MessageBox.Show(string.Format(Resources.W0007, _min, _max), App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}
			InputValue = Math.Round(value, _decimalDigit);
			window.DialogResult = true;
		}

		public void Dispose()
		{
		}
	}
}
