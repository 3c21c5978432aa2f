namespace View.Main.MainWindow
{
	/// <summary>
	/// ミラーアプリケーションからの起動モード
	/// </summary>
	public enum StartMode
	{
		/// <summary>
		/// 起動モード：通常起動
		/// </summary>
		Normal = 0,

		/// <summary>
		/// 起動モード：ファイル作成オンライン
		/// </summary>
		CreateFileOnline = 1,

		/// <summary>
		/// 起動モード：ファイル作成オフライン
		/// </summary>
		CreateFileOffline = 2,

		/// <summary>
		/// 起動モード：ファイルオープンオンライン
		/// </summary>
		OpenFileOnline = 3,

		/// <summary>
		/// 起動モード：ファイルオープンオフライン
		/// </summary>
		OpenFileOffline = 4,
	}
}
