/*
 * Holds one shared Resources instance for bindings and switches the display language.
 * ChangeCulture sets the culture the Resources class reads its strings with. It then raises
 * PropertyChanged for Resources, so bound texts and subscribers such as the detail setting view
 * models refresh.
 */
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using View.Properties;

namespace View.Common.Lib
{
    public class ResourceService : INotifyPropertyChanged
    {
        private static readonly ResourceService current = new ResourceService();
        public static ResourceService Current { get { return current; } }
        private readonly Resources resources = new Resources();
        public Resources Resources { get { return resources; } }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaizePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void ChangeCulture(string name)
        {
            Resources.Culture = CultureInfo.GetCultureInfo(name);
            RaizePropertyChanged(nameof(Resources));
        }
    }
}
