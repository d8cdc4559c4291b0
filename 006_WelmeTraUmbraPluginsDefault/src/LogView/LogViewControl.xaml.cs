using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using WelmeTra.Umbra.Logging;
using WelmeTra.Test;
using WelmeTra.Logging;

namespace WelmeTra.Umbra.Plugins.Default.LogView
{
    /// <summary>
    /// Interaction logic for LogViewControl.xaml
    /// </summary>
    public partial class LogViewControl : UserControl
    {
        /// <summary>
        /// Gets or sets the UmbraCore
        /// </summary>
        public UmbraCore UmbraCore { get; set; }

        /// <summary>
        /// Instantiates a log view
        /// </summary>
        public LogViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called, when user control was loaded
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event args</param>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The content is filled once, on load; later log entries appear only when
            // RefreshContent is called again.
            this.RefreshContent();
        }

        /// <summary>
        /// Refreshes the content
        /// </summary>
        public void RefreshContent()
        {
            var logStorage = this.UmbraCore.GetInstance<ILogStorage>();
            // Requires an ILogStorage registered with the core.
            Ensure.IsNotNull(logStorage);

            // Newest entries come first. ToList takes a snapshot, so entries added later do not
            // show until the next refresh.
            this.LogItems.ItemsSource = logStorage.Entries.OrderByDescending(x => x.Created).ToList() ;
        }

        public class LogViewCreatedConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Returns only the day of the month, for example 17 for the 17th; the value must
                // be a DateTime or the cast throws.
                return ((DateTime)value).Day;
            }

            /// <summary>
            /// One-way converter.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
