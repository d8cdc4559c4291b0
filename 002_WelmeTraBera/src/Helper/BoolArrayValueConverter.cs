using System;
using System.Linq;
using System.Windows.Data;

namespace WelmeTra.Bera.Helper
{
    /// <summary>
    /// This value converter shows bool array
    /// and converts back the string as bool array
    /// </summary>
    public class BoolArrayValueConverter : IValueConverter
    {
        /// <summary>
        /// This method converts to an visual object, 
        /// this means convert to string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Anything other than a bool array is shown as "1".
            if (value is Boolean[])
            {
                return ((Boolean[])value).ConvertToString();
            }
            else
            {
                return "1";
            }
        }

        /// <summary>
        /// This method converts back from a visual object
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                try
                {
                    // Characters other than '0' or '1' raise InvalidCastException, which is caught
                    // below.
                    return BoolArrayHelper.ConvertFromString(
                        value.ToString());
                }
                catch (InvalidCastException)
                {
                    // Returning the unconverted string leaves the bound source unchanged for
                    // invalid input.
                    return value;
                }
            }
            else
            {
                // A null input becomes a one-element array holding false.
                return new Boolean[1];
            }
        }
    }
}
