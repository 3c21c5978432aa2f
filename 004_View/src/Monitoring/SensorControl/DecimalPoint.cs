/*
 * Runs from Three to None, so Three is value zero.
 */
namespace View.Monitoring.SensorControl
{
	public enum DecimalPoint
	{
		Three,

		Two,

		One,

		None
	}
}
