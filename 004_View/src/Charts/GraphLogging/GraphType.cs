/*
 * Names the kinds of graph log and maps each kind to a default name string.
 */
namespace View.Charts.GraphLogging;

//表示している画面
public static class GraphType
{
    /// <summary>
    /// Numbering starts at 1, so the six members take the values 1 to 6 and the default value 0
    /// matches none of them.
    /// </summary>
    public enum EnumGraphType
    {
        /// <summary>
        /// グラフ表示
        /// </summary>
        Trend = 1,

        /// <summary>
        /// Super Position実測
        /// </summary>
        SuperPositionMeasuredLog,

        /// <summary>
        /// Super Position機能
        /// </summary>
        SuperPositionFeatureLog,

        /// <summary>
        /// 相違測定 実測
        /// </summary>
        DifferenceMeasuredLog,

        /// <summary>
        /// 相違測定 基準差
        /// </summary>
        ReferenceDiffrenceLog,

        /// <summary>
        ///相違測定 機能
        /// </summary>
        DifferenceFeatureLog
    }
    
    /// <summary>
    /// Each name equals the member's own identifier except Trend, which maps to TrendGraphLog; any
    /// value outside the enum falls to the default branch and returns an empty string.
    /// </summary>
    public static string GetDefaultName(EnumGraphType graphType)
    {
        string ret = "";

        switch (graphType)
        {
            case EnumGraphType.Trend:
                ret = "TrendGraphLog";
                break;
            case EnumGraphType.SuperPositionMeasuredLog:
                ret = "SuperPositionMeasuredLog";
                break;
            case EnumGraphType.SuperPositionFeatureLog:
                ret = "SuperPositionFeatureLog";
                break;
            case EnumGraphType.DifferenceMeasuredLog:
                ret = "DifferenceMeasuredLog";
                break;
            case EnumGraphType.ReferenceDiffrenceLog:
                ret = "ReferenceDiffrenceLog";
                break;
            case EnumGraphType.DifferenceFeatureLog:
                ret = "DifferenceFeatureLog";
                break;
            default:
                break;
        }

        return ret;
    }
}
