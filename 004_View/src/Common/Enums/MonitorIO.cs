/*
 * Lists the monitor I/O sources that can be chosen and gives each one localized display text, both
 * through Display attributes read by EnumDisplayTypeConverter and through GetName.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class MonitorIO
    {
        /// <summary>
        /// Values run from 0x00 to 0x06 in sequence and are plain selectors, not bit flags. Any int
        /// outside that range has no Display entry.
        /// </summary>
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumMonitorIO
        {
            [Display(Name = nameof(Resources.MonitorIO_High), ResourceType = typeof(Resources))]
            High = 0x00,
            [Display(Name = nameof(Resources.MonitorIO_Pass), ResourceType = typeof(Resources))]
            Pass = 0x01,
            [Display(Name = nameof(Resources.MonitorIO_Low), ResourceType = typeof(Resources))]
            Low = 0x02,
            [Display(Name = nameof(Resources.MonitorIO_Timing), ResourceType = typeof(Resources))]
            Timing = 0x03,
            [Display(Name = nameof(Resources.MonitorIO_Enable), ResourceType = typeof(Resources))]
            Enable = 0x04,
            [Display(Name = nameof(Resources.MonitorIO_ExtInput1), ResourceType = typeof(Resources))]
            ExtInput1 = 0x05,
            [Display(Name = nameof(Resources.MonitorIO_ExtInput2), ResourceType = typeof(Resources))]
            ExtInput2 = 0x06,
        }

        /// <summary>
        /// Maps each member to the same resource string as its Display attribute, so both paths
        /// give the same text. A value cast from an int outside 0 to 6 falls to default and returns
        /// an empty string.
        /// </summary>
        public static string GetName(EnumMonitorIO vulue)
        {
            var retval = "";
            switch (vulue)
            {
                // Cases follow the enum order. A new member needs both a Display attribute and a
                // case here; otherwise GetName returns an empty string for it.
                case EnumMonitorIO.High:
                    retval = View.Properties.Resources.MonitorIO_High;
                    break;
                case EnumMonitorIO.Pass:
                    retval = View.Properties.Resources.MonitorIO_Pass;
                    break;
                case EnumMonitorIO.Low:
                    retval = View.Properties.Resources.MonitorIO_Low;
                    break;
                case EnumMonitorIO.Timing:
                    retval = View.Properties.Resources.MonitorIO_Timing;
                    break;
                case EnumMonitorIO.Enable:
                    retval = View.Properties.Resources.MonitorIO_Enable;
                    break;
                case EnumMonitorIO.ExtInput1:
                    retval = View.Properties.Resources.MonitorIO_ExtInput1;
                    break;
                case EnumMonitorIO.ExtInput2:
                    retval = View.Properties.Resources.MonitorIO_ExtInput2;
                    break;
                default:
                    break;
            }
            return retval;
        }
    }
}
