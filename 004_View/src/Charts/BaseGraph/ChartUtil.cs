/*
 * Static helpers for the chart code: they build x-position arrays, thin, shift and append data
 * arrays, turn a System.Drawing color into a WPF brush, write analysis settings through App.MTool
 * for the superposition and difference graph functions, and split text into lines. The class has
 * no fields, so the helpers share no state; the array helpers return either a new array or, in the
 * cases noted below, an input array itself.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Microsoft.Win32;
using SJ144_NewSmartPC.Model.ChartSettings;
using View.Charts.BaseGraphMain;

namespace View.Charts.BaseGraph
{
    /// <summary>
    /// チャートに関するユーティリティー
    /// </summary>
    public static class ChartUtil
    {
        /// <summary>
        ///　シーケンシャル値取得
        /// </summary>
        public static double[] GetPoints(int starVal, int endVal)
        {
            // End is exclusive: GetPoints(100, 103) gives 100, 101, 102, and equal bounds give an
            // empty array.
            var points = new double[endVal - starVal];
            var pointsIndex = 0;
            for (int val = starVal; val < endVal; val++)
            {
                points[pointsIndex] = val;
                pointsIndex++;
            }
            return points;
        }

        /// <summary>
        /// 間引きシーケンシャル値取得
        /// </summary>
        public static double[] GetSkipedPoints(int startVal, int size, int skip)
        {
            // Size values from startVal spaced by skip: (5, 3, 10) gives 5, 15, 25.
            var points= new double[size];
            int val = startVal;
            for (int i = 0; i < size; i++)
            {
                points[i] = val;
                val += skip;
            }
            return points;
        }

        /// <summary>
        /// 間引きした配列の作成
        /// </summary>
        public static Type[] ExtractDataAtIntervals<Type>(this Type[] orgDataList ,int interval)
        {
            Type[] extractDataList = null;

            // Interval 1 returns the same array object, not a copy, and also passes a null input
            // straight back.
            if (interval == 1)
            {
                extractDataList = orgDataList;
            }
            else if (orgDataList != null)
            {
                // Decimal division with Ceiling keeps the last partial group: length 10 with
                // interval 3 gives 4 elements, taken from indices 0, 3, 6 and 9. Type here is the
                // generic parameter.
                int orgListCount = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(orgDataList.Length) / interval));

                extractDataList = new Type[orgListCount];
                int extractIndex = 0;
                for (int orgIndex = 0; orgIndex < orgListCount; orgIndex++) 
                {
                    extractDataList[orgIndex] = orgDataList[extractIndex];
                    extractIndex = extractIndex + interval;
                    // The break fires once the next index would pass the end; with the count
                    // computed above, that happens only after the last slot is filled.
                    if (extractIndex >= orgDataList.Length)
                    {
                        break;
                    }
                }
            }
            return extractDataList;
        }

        /// <summary>
        /// 配列の再構築
        /// </summary>
        public static double[] ShiftArray(double[] orgArray, int shift)
        {
            int count = orgArray.Length;
            double[] shiftArray = new double[count];
            // Drops the first shift elements and pads the end with zeros, keeping the length:
            // [1,2,3,4] shifted by 1 gives [2,3,4,0]; a shift equal to the length or more gives
            // all zeros.
            if (shift < count)
            {
                Array.Copy(orgArray.Skip(shift).ToArray(), shiftArray, count - shift);
            }

            return shiftArray;
        }

        /// <summary>
        /// 配列の追加
        /// </summary>
        public static double[] AddArrayDouble(double[] baseValues, double[] addValues)
        {
            // A null base returns addValues itself and a null addValues returns the base itself;
            // only when both exist does Array.Resize produce a new, longer array, e.g. [1,2] plus
            // [3] gives [1,2,3], leaving baseValues unchanged.
            double[] returnArray = baseValues;
            if (returnArray == null)
            {
                returnArray = addValues;
            }
            else if (addValues != null)
            {
                int baseOffset = baseValues.Length;
                Array.Resize(ref returnArray, baseOffset + addValues.Length);
                for (int i = 0; i < addValues.Length; i++)
                {
                    returnArray[baseOffset + i] = addValues[i];
                }
            }

            return returnArray;
        }

        /// <summary>
        /// 配列の追加
        /// </summary>
        public static int[] AddArrayInt(int[] baseArray, int[] appendArray)
        {
            // Same rules as AddArrayDouble, for int arrays.
            int[] returnArray = baseArray;
            if (returnArray == null)
            {
                returnArray = appendArray;
            }
            else if (appendArray != null)
            {
                int baseOffset = baseArray.Length;
                Array.Resize(ref returnArray, baseOffset + appendArray.Length);
                for (int i = 0; i < appendArray.Length; i++)
                {
                    returnArray[baseOffset + i] = appendArray[i];
                }
            }

            return returnArray;
        }

        /// <summary>
        ///　WPFのブラシに変換
        /// </summary>
        public static Brush ConvMediaColorFromDrawingColor(this System.Drawing.Color drawingColor)
        {
            // Alpha is dropped; FromRgb gives an opaque brush.
            return new SolidColorBrush(System.Windows.Media.Color.FromRgb(drawingColor.R, drawingColor.G, drawingColor.B));
        }

        /// <summary>
        ///　解析設定保存
        /// </summary>
        public static bool SaveAnalysisSettings(AnalysisSettings analysisSettingsInfo, GraphFunctionType currentGraphFunction)
        {
            bool isUseSettings = false;
            // Only SuperPosition and Difference are saved; any other function type returns false
            // with nothing written.
            if (currentGraphFunction == GraphFunctionType.SuperPosition)
            {
                isUseSettings = App.MTool.SetSuperPositionSetting(analysisSettingsInfo);
            }
            else if (currentGraphFunction == GraphFunctionType.Difference)
            {
                isUseSettings = App.MTool.SetMasterDiffrenceSetting(analysisSettingsInfo);
            }
            return isUseSettings;
        }

        /// <summary>
        /// 解析設定保存
        /// </summary>
        public static bool SaveAnalysisChartSettings(AnalysisChartSettings analysisChartSettings, int index, GraphFunctionType currentGraphFunction)
        {
            bool isUseSettings = false;

            if (currentGraphFunction == GraphFunctionType.SuperPosition)
            {
                // Read the whole setting, replace the entry at index, then write it all back; the
                // setter's result is returned.
                AnalysisSettings superPositonList = App.MTool.GetSuperPositionSetting();
                superPositonList.AcSettings[index] = analysisChartSettings;
                isUseSettings = App.MTool.SetSuperPositionSetting(superPositonList);
            }
            else if (currentGraphFunction == GraphFunctionType.Difference)
            {
                AnalysisSettings diffTypeList = App.MTool.GetMasterDiffrenceSetting();
                diffTypeList.AcSettings[index] = analysisChartSettings;
                isUseSettings = App.MTool.SetMasterDiffrenceSetting(diffTypeList);
            }

            return isUseSettings;
        }

        /// <summary>
        /// 複数行文字列の分割
        /// </summary>
        public static string[] StringSplitNewLine(string str)
        {
            // \r\n is tried before \n and \r, so a CRLF pair counts as one break; a trailing
            // newline leaves an empty last element, e.g. "a\r\nb\n" gives a, b and an empty
            // string.
            return System.Text.RegularExpressions.Regex.Split(str, "\r\n|\n|\r");
        }
    }
}
