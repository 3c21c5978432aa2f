/*
 * Head icon types; None is value zero, an unset field's default.
 */
namespace View.Monitoring.SensorControl
{
	public enum HeadIconEnum
	{
		None,

		CMOS,

		CONTACT,

		INDUCTIVE,

		WIDELASER
	}
}
