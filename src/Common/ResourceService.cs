/*
 * Keeps one shared Resources object, reached through Current, whose culture can be switched while
 * the app runs. ChangeCulture sets the culture and then raises PropertyChanged for Resources, so
 * bindings that go through that property re-read their localized strings.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using TordeRa.Properties;

namespace TordeRa.Common
{
    public sealed class ResourceService : INotifyPropertyChanged
    {
        public Resources Resources { get; } = new Resources();

        public static ResourceService Current { get; } = new ResourceService();

        private ResourceService() { }

        private static readonly PropertyChangedEventArgs ResourcesPropertyChangedEventArgs =
            new PropertyChangedEventArgs(nameof(Resources));

        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangeCulture(string name)
        {
            try
            {
                Resources.Culture = CultureInfo.GetCultureInfo(name);
            }
            catch (Exception e)
            {
                // A name that does not resolve shows a warning and returns before the event, so
                // the culture and bindings stay unchanged.
                MessageBox.Show(e.Message, "GetCultureInfo", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            PropertyChanged?.Invoke(this, ResourcesPropertyChangedEventArgs);
        }
    }
}
