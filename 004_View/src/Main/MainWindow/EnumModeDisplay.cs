/*
 * Main window display modes; None is value zero, the default.
 */
namespace View.Main.MainWindow
{
	public enum EnumModeDisplay
	{
		None,
		Project,
		Monitor,
		Graph,
		Setting
	}
}
