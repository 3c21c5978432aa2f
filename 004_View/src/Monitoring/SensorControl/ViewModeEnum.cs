/*
 * Two sensor control view modes; Monitor is value zero, the default.
 */
namespace View.Monitoring.SensorControl
{
	public enum ViewModeEnum
	{
		Monitor,

		Wide
	}
}
