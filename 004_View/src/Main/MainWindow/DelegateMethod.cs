namespace View.Main.MainWindow
{
    /// <summary>
	/// Window.ShowDialog前の初期化処理
	/// </summary>
	internal delegate void DelegateMethod();


}
