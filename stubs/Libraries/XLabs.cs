// Stand-in for the XLabs libraries (XLabs.Forms, XLabs.Ioc, XLabs.Platform), which no package
// registry serves: only the members that the app calls. The host implements the platform's
// interfaces and registers them with Resolver.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace XLabs.Forms.Mvvm
{
    /// <summary>
    /// Base of the view models: tells the bindings when a property changes.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets the field and, when the value changes, raises PropertyChanged for the calling property.
        /// </summary>
        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace XLabs.Ioc
{
    /// <summary>
    /// The services that the platform registered, one instance per type.
    /// </summary>
    public static class Resolver
    {
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        /// <summary>
        /// Registers the platform's instance of T; a later call for the same T replaces it.
        /// </summary>
        public static void Register<T>(T service) where T : class
        {
            Services[typeof(T)] = service;
        }

        /// <summary>
        /// What the platform registered for T, or null.
        /// </summary>
        public static T Resolve<T>() where T : class
        {
            object service;
            return Services.TryGetValue(typeof(T), out service) ? (T)service : null;
        }
    }
}

namespace XLabs.Platform.Device
{
    /// <summary>
    /// The device the app runs on.
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// Opens the address with the device's browser or viewer.
        /// </summary>
        Task<bool> LaunchUriAsync(Uri uri);
    }
}

namespace XLabs.Platform.Services.Email
{
    /// <summary>
    /// The device's mail composer.
    /// </summary>
    public interface IEmailService
    {
        bool CanSend { get; }

        /// <summary>
        /// Opens a draft for the user to review and send.
        /// </summary>
        void ShowDraft(string subject, string body, bool isHtml, string[] to, string[] cc, string[] bcc, IEnumerable<string> attachments);
    }
}
