/*
 * View model for a message dialog. Message holds the text to show and raises a change notice on
 * each set. CloseWindowCommand closes whichever window is passed to it as the command parameter.
 * Dispose only records that it has run; nothing is released.
 */
using System;
using System.Windows;
using View.Common.BaseClass;

namespace View.Common.Dialogs.DispMessageDialog
{
	/// <summary>
	/// メッセージ表示ダイアログのViewModel
	/// </summary>
	public class DispMessageDialogViewModel : ViewModelBase, IDisposable
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DispMessageDialogViewModel()
		{
			// Starts as an empty string rather than null, so a binding never receives null text.
			Message = string.Empty;
		}

		#region プロパティ

		/// <summary>
		/// メッセージ
		/// </summary>
		public string Message
		{
			get
			{
				return _message;
			}
			set
			{
				_message = value;
				RaisePropertyChanged(nameof(Message));
			}
		}

		#endregion プロパティ

		#region コマンドバインド

		private DelegateCommand<Window>? _closeWindowCommand;
		/// <summary>
		/// ウィンドウを閉じるコマンド
		/// </summary>
		public DelegateCommand<Window> CloseWindowCommand
		{
			get
			{
				if (_closeWindowCommand == null)
				{
					// Built on first read and reused afterwards. The parameter is cast to Window,
					// so the binding must pass the dialog window itself.
					_closeWindowCommand = new DelegateCommand<Window>(
						(win) => closeWindow((Window)win),
						(win) => isCanCloseWindow());
				}
				return _closeWindowCommand;
			}
		}

		#endregion コマンドバインド

		/// <summary>
		/// メッセージ
		/// </summary>
		private string _message;

		#region

		private bool _disposedValue;

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposedValue)
			{
				_disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		//---------------------------------------------------------
		// Function
		//---------------------------------------------------------
		#region Function

		/// <summary>
		/// ダイアログを終了する
		/// </summary>
		private void closeWindow(Window window)
		{
			window.Close();
		}

		/// <summary>
		/// ダイアログを終了できるか？
		/// </summary>
		/// <returns></returns>
		private bool isCanCloseWindow()
		{
			// Closing is never refused, so the command is always enabled.
			return true;
		}


		#endregion Function
	}
}
