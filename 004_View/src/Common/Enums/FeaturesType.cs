/*
 * Names the five feature kinds and gives their translated display text in two ways. The Display
 * attributes let EnumDisplayTypeConverter show a value by its resource wherever a type converter
 * turns it into a string. The GetName extension picks the same resources with a switch. Both read
 * the text through the Resources class, so it follows the culture set there.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class FeaturesType
    {
        /// <summary>
        /// 特徴量の列挙型; the values are the model's TimeSeries.FEATURE_* indexes
        /// </summary>
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumFeaturesType
        {
            /// <summary>
            /// Name is a resource key, not the shown text. It is looked up on the Resources type at
            /// display time.
            /// </summary>
            [Display(Name = "FeaturesType_Max", ResourceType = typeof(Resources))]
            Max = 0,
            [Display(Name = "FeaturesType_Min", ResourceType = typeof(Resources))]
            Min = 1,
            [Display(Name = "FeaturesType_Ave", ResourceType = typeof(Resources))]
            Ave = 2,
            [Display(Name = "FeaturesType_Pp", ResourceType = typeof(Resources))]
            Pp = 3,
            [Display(Name = "FeaturesType_Sum", ResourceType = typeof(Resources))]
            Sum = 4,
        }

        /// <summary>
        /// Returns translated text. Any other value gives an empty string.
        /// </summary>
        public static string GetName(this EnumFeaturesType value)
        {
            string ret = "";
            switch (value)
            {
                case EnumFeaturesType.Max: ret = Resources.FeaturesType_Max; break;
                case EnumFeaturesType.Min: ret = Resources.FeaturesType_Min; break;
                case EnumFeaturesType.Ave: ret = Resources.FeaturesType_Ave; break;
                case EnumFeaturesType.Pp: ret = Resources.FeaturesType_Pp; break;
                case EnumFeaturesType.Sum: ret = Resources.FeaturesType_Sum; break;
                default: break;
            }
            return ret;
        }
    }
}
