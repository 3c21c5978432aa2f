/*
 * Two sensor control sizes; Small is value zero, the default.
 */
namespace View.Monitoring.SensorControl
{
	public enum ControlSizeEnum
	{
		Small,

		Big
	}
}
