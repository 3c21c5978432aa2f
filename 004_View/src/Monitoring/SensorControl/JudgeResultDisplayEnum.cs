/*
 * Explicit values keep each judgement state's number fixed if members move.
 */
namespace View.Monitoring.SensorControl
{
	public enum JudgeResultDisplayEnum
	{
		ON = 0,

		OFF = 1,

		ERROR = 2
	}
}
