/*
 * Enumerates the 37 NWU output data selections and maps each one to localized text. Values run
 * without gaps from 0: OFF, then sixteen MV channels, four Calc entries and sixteen RV channels,
 * so a channel or calc number can be derived from the value by an offset. The Display attributes
 * and GetName read the same resource keys, so the type converter and a direct call give the same
 * text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace View.Common.Enums
{
    public static class NWUSettingOutputData
    {
        /// <summary>
        /// The int value of each member is what gets stored as the setting. Reordering or
        /// renumbering members changes which selection an existing stored value means, and it
        /// breaks the block offsets used below.
        /// </summary>
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumOutputData
        {
            /// <summary>
            /// OFF is 0, which is the default of the enum type, so an unassigned EnumOutputData
            /// field reads as OFF.
            /// </summary>
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_Off), ResourceType = typeof(View.Properties.Resources))]
            OFF = 0,

            /// <summary>
            /// MV block: member MV_nCH has value n for n = 1 to 16, so the value itself is the
            /// channel number. For example, MV_7CH = 7.
            /// </summary>
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_1CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_1CH = 1,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_2CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_2CH = 2,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_3CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_3CH = 3,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_4CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_4CH = 4,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_5CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_5CH = 5,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_6CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_6CH = 6,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_7CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_7CH = 7,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_8CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_8CH = 8,
            /// <summary>
            /// Resource keys put the channel number before CH (9CHMV), while member names put it
            /// after (MV_9CH). Both must be kept in step when channels are added or renamed.
            /// </summary>
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_9CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_9CH = 9,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_10CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_10CH = 10,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_11CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_11CH = 11,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_12CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_12CH = 12,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_13CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_13CH = 13,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_14CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_14CH = 14,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_15CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_15CH = 15,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_16CHMV), ResourceType = typeof(View.Properties.Resources))]
            MV_16CH = 16,

            /// <summary>
            /// Calc block: Calck = 16 + k, giving 17 to 20. For example, Calc3 = 19, and its number
            /// is recovered as 19 − 16 = 3.
            /// </summary>
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_Calc1), ResourceType = typeof(View.Properties.Resources))]
            Calc1 = 17,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_Calc2), ResourceType = typeof(View.Properties.Resources))]
            Calc2 = 18,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_Calc3), ResourceType = typeof(View.Properties.Resources))]
            Calc3 = 19,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_Calc4), ResourceType = typeof(View.Properties.Resources))]
            Calc4 = 20,

            /// <summary>
            /// RV block: RV_nCH = 20 + n, giving 21 to 36. For example, RV_5CH = 25, and value 33
            /// gives channel 33 − 20 = 13. The same channel number in MV and RV differs by 20, such
            /// as MV_2CH = 2 and RV_2CH = 22.
            /// </summary>
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_1CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_1CH = 21,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_2CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_2CH = 22,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_3CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_3CH = 23,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_4CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_4CH = 24,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_5CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_5CH = 25,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_6CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_6CH = 26,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_7CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_7CH = 27,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_8CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_8CH = 28,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_9CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_9CH = 29,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_10CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_10CH = 30,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_11CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_11CH = 31,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_12CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_12CH = 32,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_13CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_13CH = 33,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_14CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_14CH = 34,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_15CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_15CH = 35,
            /// <summary>
            /// RV_16CH = 36 is the highest value. Anything above it is outside every block and has
            /// no Display entry.
            /// </summary>
            [Display(Name = nameof(View.Properties.Resources.NWUSet_OutputData_16CHRV), ResourceType = typeof(View.Properties.Resources))]
            RV_16CH = 36,
        }

        /// <summary>
        /// Returns the resource text using one case per member, in the same order as the enum. The
        /// result matches the Display name for that member, so either path can be used for labels.
        /// </summary>
        public static string GetName(EnumOutputData value)
        {
            string name = "";
            switch (value)
            {
                // Each trailing note gives the key's meaning in words. The text the user sees is
                // whatever the resource holds for the current culture.
                case EnumOutputData.OFF: name = View.Properties.Resources.NWUSet_OutputData_Off; break;//OFF
                // MV cases run from 1 to 16 in order, and the case for channel n reads key
                // NWUSet_OutputData_nCHMV.
                case EnumOutputData.MV_1CH: name = View.Properties.Resources.NWUSet_OutputData_1CHMV; break;//1チャンネル（MV）
                case EnumOutputData.MV_2CH: name = View.Properties.Resources.NWUSet_OutputData_2CHMV; break;//2チャンネル（MV）
                case EnumOutputData.MV_3CH: name = View.Properties.Resources.NWUSet_OutputData_3CHMV; break;//3チャンネル（MV）
                case EnumOutputData.MV_4CH: name = View.Properties.Resources.NWUSet_OutputData_4CHMV; break;//4チャンネル（MV）
                case EnumOutputData.MV_5CH: name = View.Properties.Resources.NWUSet_OutputData_5CHMV; break;//5チャンネル（MV）
                case EnumOutputData.MV_6CH: name = View.Properties.Resources.NWUSet_OutputData_6CHMV; break;//6チャンネル（MV）
                case EnumOutputData.MV_7CH: name = View.Properties.Resources.NWUSet_OutputData_7CHMV; break;//7チャンネル（MV）
                case EnumOutputData.MV_8CH: name = View.Properties.Resources.NWUSet_OutputData_8CHMV; break;//8チャンネル（MV）
                case EnumOutputData.MV_9CH: name = View.Properties.Resources.NWUSet_OutputData_9CHMV; break;//9チャンネル（MV）
                case EnumOutputData.MV_10CH: name = View.Properties.Resources.NWUSet_OutputData_10CHMV; break;//10チャンネル（MV）
                case EnumOutputData.MV_11CH: name = View.Properties.Resources.NWUSet_OutputData_11CHMV; break;//11チャンネル（MV）
                case EnumOutputData.MV_12CH: name = View.Properties.Resources.NWUSet_OutputData_12CHMV; break;//12チャンネル（MV）
                case EnumOutputData.MV_13CH: name = View.Properties.Resources.NWUSet_OutputData_13CHMV; break;//13チャンネル（MV）
                case EnumOutputData.MV_14CH: name = View.Properties.Resources.NWUSet_OutputData_14CHMV; break;//14チャンネル（MV）
                case EnumOutputData.MV_15CH: name = View.Properties.Resources.NWUSet_OutputData_15CHMV; break;//15チャンネル（MV）
                case EnumOutputData.MV_16CH: name = View.Properties.Resources.NWUSet_OutputData_16CHMV; break;//16チャンネル（MV）
                // Calc cases cover values 17 to 20 and read keys Calc1 to Calc4.
                case EnumOutputData.Calc1: name = View.Properties.Resources.NWUSet_OutputData_Calc1; break;//計算値No.1
                case EnumOutputData.Calc2: name = View.Properties.Resources.NWUSet_OutputData_Calc2; break;//計算値No.2
                case EnumOutputData.Calc3: name = View.Properties.Resources.NWUSet_OutputData_Calc3; break;//計算値No.3
                case EnumOutputData.Calc4: name = View.Properties.Resources.NWUSet_OutputData_Calc4; break;//計算値No.4
                // RV cases cover values 21 to 36 and read keys ending in CHRV. The case for RV_nCH
                // reads NWUSet_OutputData_nCHRV.
                case EnumOutputData.RV_1CH: name = View.Properties.Resources.NWUSet_OutputData_1CHRV; break;//1チャンネル（RV）
                case EnumOutputData.RV_2CH: name = View.Properties.Resources.NWUSet_OutputData_2CHRV; break;//2チャンネル（RV）
                case EnumOutputData.RV_3CH: name = View.Properties.Resources.NWUSet_OutputData_3CHRV; break;//3チャンネル（RV）
                case EnumOutputData.RV_4CH: name = View.Properties.Resources.NWUSet_OutputData_4CHRV; break;//4チャンネル（RV）
                case EnumOutputData.RV_5CH: name = View.Properties.Resources.NWUSet_OutputData_5CHRV; break;//5チャンネル（RV）
                case EnumOutputData.RV_6CH: name = View.Properties.Resources.NWUSet_OutputData_6CHRV; break;//6チャンネル（RV）
                case EnumOutputData.RV_7CH: name = View.Properties.Resources.NWUSet_OutputData_7CHRV; break;//7チャンネル（RV）
                case EnumOutputData.RV_8CH: name = View.Properties.Resources.NWUSet_OutputData_8CHRV; break;//8チャンネル（RV）
                case EnumOutputData.RV_9CH: name = View.Properties.Resources.NWUSet_OutputData_9CHRV; break;//9チャンネル（RV）
                case EnumOutputData.RV_10CH: name = View.Properties.Resources.NWUSet_OutputData_10CHRV; break;//10チャンネル（RV）
                case EnumOutputData.RV_11CH: name = View.Properties.Resources.NWUSet_OutputData_11CHRV; break;//11チャンネル（RV）
                case EnumOutputData.RV_12CH: name = View.Properties.Resources.NWUSet_OutputData_12CHRV; break;//12チャンネル（RV）
                case EnumOutputData.RV_13CH: name = View.Properties.Resources.NWUSet_OutputData_13CHRV; break;//13チャンネル（RV）
                case EnumOutputData.RV_14CH: name = View.Properties.Resources.NWUSet_OutputData_14CHRV; break;//14チャンネル（RV）
                case EnumOutputData.RV_15CH: name = View.Properties.Resources.NWUSet_OutputData_15CHRV; break;//15チャンネル（RV）
                case EnumOutputData.RV_16CH: name = View.Properties.Resources.NWUSet_OutputData_16CHRV; break;//16チャンネル（RV）
                // Values outside 0 to 36, such as (EnumOutputData)37 from an unchecked cast, reach
                // default and leave name unchanged.
                default: break;
            }
            // Because name starts as an empty string, an unmatched value returns empty text, not
            // null.
            return name;
        }
    }
}
