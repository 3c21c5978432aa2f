using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace View.Common.Enums
{
    /// <summary>
    /// Shows an enum value by the name of its [Display] attribute (the resource in the current
    /// culture); values without one show their own name.
    /// </summary>
    public class EnumDisplayTypeConverter : EnumConverter
    {
        public EnumDisplayTypeConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                var field = value.GetType().GetField(value.ToString());
                var display = field?.GetCustomAttributes(typeof(DisplayAttribute), false);
                if (display != null && display.Length > 0)
                {
                    return ((DisplayAttribute)display[0]).GetName();
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
