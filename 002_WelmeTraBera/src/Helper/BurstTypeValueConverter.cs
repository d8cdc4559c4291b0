/*
 * Converts between BurstCorruptionType values and display names for data binding: Convert maps
 * Invert, ToFalse and ToTrue to "Invert", "Zeroes" and "Ones", and ConvertBack maps those names
 * back. Other input passes through unchanged in both directions.
 */
using System;
using System.Windows.Data;
using WelmeTra.Bera.Corruption;

namespace WelmeTra.Bera.Helper
{
    /// <summary>
    /// Stores a converter for burstTypes
    /// </summary>
    public class BurstTypeValueConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts to a text
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // "as" yields null for null or any other type, so those skip the mapping.
            BurstCorruptionType corruptionType = value as BurstCorruptionType;
            if (corruptionType != null)
            {
                if (corruptionType == BurstCorruptionType.Invert)
                {
                    return "Invert";
                }
                if (corruptionType == BurstCorruptionType.ToFalse)
                {
                    return "Zeroes";
                }
                if (corruptionType == BurstCorruptionType.ToTrue)
                {
                    return "Ones";
                }
            }

            // Values matching none of the three checks are returned as they came.
            return value;
        }

        /// <summary>
        /// Converts back
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string entryValue = value as string;
            if (entryValue != null)
            {
                // Matching is exact and case-sensitive, so "ones" falls through and comes back as
                // the string itself.
                switch (entryValue)
                {
                    case "Invert":
                        return BurstCorruptionType.Invert;
                    case "Zeroes":
                        return BurstCorruptionType.ToFalse;
                    case "Ones":
                        return BurstCorruptionType.ToTrue;
                }
            }

            return value;
        }

        #endregion
    }
}
