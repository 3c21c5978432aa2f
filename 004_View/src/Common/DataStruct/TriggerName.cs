namespace View.Common.DataStruct
{
    /// <summary>
    /// Display texts of the start and stop trigger: condition, detail and value
    /// </summary>
    public class TriggerName
    {
        public string StartTriggerName1 { get; set; } = "";
        public string StartTriggerName2 { get; set; } = "";
        public string StartTriggerName3 { get; set; } = "";
        public string StopTriggerName1 { get; set; } = "";
        public string StopTriggerName2 { get; set; } = "";
        public string StopTriggerName3 { get; set; } = "";

        /// <summary>
        /// 全ての名称を空にする
        /// </summary>
        public void SetAllEmpty()
        {
            StartTriggerName1 = "";
            StartTriggerName2 = "";
            StartTriggerName3 = "";
            StopTriggerName1 = "";
            StopTriggerName2 = "";
            StopTriggerName3 = "";
        }
    }
}
