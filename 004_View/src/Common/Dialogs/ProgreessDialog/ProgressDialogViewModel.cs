/*
 * View model for a progress dialog that holds a title, a message, done and total counts, a derived
 * percentage and a result status. Setting DoneCount recomputes the rate from the current
 * TotalCount and raises notices for the rate, the percent text and the count. TotalCount must
 * therefore be set before counts are reported, because setting TotalCount alone leaves the rate
 * unchanged. Setting ResultStatus toggles the OK button. ExecProcess holds the work that the
 * window starts after it renders.
 */
using System;
using System.Windows;
using View.Common.BaseClass;

namespace View.Common.Dialogs.ProgreessDialog
{
	/// <summary>
	/// 進捗表示ダイアログのViewModel
	/// </summary>
	public class ProgressDialogViewModel : ViewModelBase, IDisposable
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ProgressDialogViewModel()
		{
			_header = string.Empty;
			_message = string.Empty;
			_doneCount = 0;
			_totalCount = 0;
			_progressRate = 0;
			// Starts unfinished with OK hidden, which is the same state the ResultStatus setter
			// gives NotFinish.
			_resultStatus = ResultStatusEnum.NotFinish;
			_okBtnVisibility = Visibility.Hidden;

		}


		#region プロパティ

		/// <summary>
		/// タイトル
		/// </summary>
		public string Header
		{
			get
			{
				return _header;
			}
			set
			{
				_header = value;
				RaisePropertyChanged(nameof(Header));
			}
		}

		/// <summary>
		/// 処理対象の状況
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

		/// <summary>
		/// 処理対象の終了数
		/// </summary>
		public uint DoneCount
		{
			get
			{
				return _doneCount;
			}
			set
			{
				_doneCount = value;
				// 進捗率（％）の更新
				if (_totalCount == 0)
				{
					// With no total yet the rate stays 0 instead of dividing by zero.
					_progressRate = 0;
				}
				else if (_doneCount >= _totalCount)
				{
					// Clamped at 100, so 12 done out of 10 still shows 100%.
					_progressRate = 100;
				}
				else
				{
					// Integer division truncates, e.g. 7 of 8 gives 700 / 8 = 87.
					_progressRate = (_doneCount * 100) / _totalCount;
				}

				// ProgressRate and Percent have no setters, so their change notices are raised
				// here on every count update.
				RaisePropertyChanged(nameof(ProgressRate));
				RaisePropertyChanged(nameof(Percent));
				RaisePropertyChanged(nameof(DoneCount));
			}
		}

		/// <summary>
		/// 処理対象の全体数
		/// </summary>
		public uint TotalCount
		{
			get
			{
				return _totalCount;
			}
			set
			{
				_totalCount = value;
				RaisePropertyChanged(nameof(TotalCount));
			}
		}

		/// <summary>
		/// 進捗割合
		/// </summary>
		public uint ProgressRate
		{
			get { return _progressRate; }
		}

		/// <summary>
		/// 進捗割合の文字列表現
		/// </summary>
		public string Percent
		{
			// A rate of 87 is shown as "87%".
			get { return string.Format("{0}%", _progressRate); }
		}

		/// <summary>
		/// 結果情報
		/// </summary>
		public ResultStatusEnum ResultStatus
		{
			get
			{
				return _resultStatus;
			}
			set
			{
				_resultStatus = value;

				// ボタン表示
				switch (_resultStatus)
				{
					case ResultStatusEnum.NotFinish:
						OkButtonVisibility = Visibility.Hidden;
						break;
					case ResultStatusEnum.Complete:
					case ResultStatusEnum.Cancel:
						// Either end state shows OK; any value not listed leaves the visibility as
						// it was.
						OkButtonVisibility = Visibility.Visible;
						break;
					default:
						break;
				}
				RaisePropertyChanged(nameof(ResultStatus));
			}
		}

		public Visibility OkButtonVisibility
		{
			get { return _okBtnVisibility; }
			// Private, so the visibility changes only through ResultStatus.
			private set
			{
				_okBtnVisibility = value;
				RaisePropertyChanged(nameof(OkButtonVisibility));
			}
		}

		/// <summary>
		/// 実行オブジェクト
		/// </summary>
		public ExecWithProgress ExecProcess { get; set; }
		#endregion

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
					// Created on first read and reused; the parameter must be the dialog Window.
					_closeWindowCommand = new DelegateCommand<Window>(
						(win) => closeWindow((Window)win),
						(win) => isCanCloseWindow());
				}
				return _closeWindowCommand;
			}
		}

		#endregion コマンドバインド

		/// <summary>
		/// タイトル
		/// </summary>
		private string _header;

		/// <summary>
		/// 処理結果の状況
		/// </summary>
		private string _message;

		/// <summary>
		/// 処理対象の終了数
		/// </summary>
		private uint _doneCount;

		/// <summary>
		/// 処理対象の全数
		/// </summary>
		private uint _totalCount;

		/// <summary>
		/// 進捗割合
		/// </summary>
		private uint _progressRate;

		/// <summary>
		/// 結果情報
		/// </summary>
		private ResultStatusEnum _resultStatus;

		/// <summary>
		/// OKボタンの表示切り替え
		/// </summary>
		private Visibility _okBtnVisibility;

		#region

		private bool _disposedValue;

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposedValue)
			{
				// Only marks disposal; nothing else is released.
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
			// Closing is never refused.
			return true;
		}


		#endregion Function
	}
}
