/*
 * Single shared holder of a Resources instance for bindings. ChangeCulture sets the culture that
 * the static resource getters use and raises PropertyChanged for Resources, so bound strings
 * re-read in the new language.
 */
using IPAddressSetupView.Properties;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace IPAddressSetupView.Common
{
    public class ResourceService: INotifyPropertyChanged
    {
        private static readonly ResourceService current = new ResourceService();
        public static ResourceService Current { get { return current; } }
        private readonly IPAddressSetupView.Properties.Resources resources = new IPAddressSetupView.Properties.Resources();
        public IPAddressSetupView.Properties.Resources Resources { get { return resources; } }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaizePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void ChangeCulture(string name)
        {
            // Culture is static on Resources, so it affects every lookup, including the message
            // strings MainWindow reads directly; an empty name gives the invariant culture.
            Resources.Culture = CultureInfo.GetCultureInfo(name);
            RaizePropertyChanged(nameof(Resources));
        }
    }
}
