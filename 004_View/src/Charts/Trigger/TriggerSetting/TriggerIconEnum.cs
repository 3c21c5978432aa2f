/*
 * Names the trigger icons: None at zero, then rise and fall for I/O, up and down for data slope,
 * and in and out for data window.
 */
namespace View.Charts.Trigger.TriggerSetting
{
    /// <summary>
    /// トリガーアイコン識別列挙型クラス
    /// </summary>
    public enum TriggerIconEnum
    {
        None = 0,
        /// <summary>IOの立上り</summary>
        ICON_IO_RISE,
        /// <summary>IOの立下り</summary>
        ICON_IO_FALL,
        /// <summary>データスロープの立上り</summary>
        ICON_SLOPE_UP,
        /// <summary>データスロープの立下り</summary>
        ICON_SLOPE_DOWN,
        /// <summary>データウインドウのウインドウIN</summary>
        ICON_WINDOW_IN,
        /// <summary>データウインドウのウインドウOUT</summary>
        ICON_WINDOW_OUT
    }
}
