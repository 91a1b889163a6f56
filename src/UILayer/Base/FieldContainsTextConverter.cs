/*
 * Singleton WPF value converter reached through Instance. When the target is bool, a string
 * becomes true if it is non-empty and false otherwise; for any other target the string passes
 * through unchanged. Any non-string, including null, converts to null, and ConvertBack always
 * returns null, so it only suits one-way bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace GalreLia.UILayer.Base {
    public class FieldContainsTextConverter : IValueConverter {
        private static FieldContainsTextConverter _instance = new FieldContainsTextConverter();
        private FieldContainsTextConverter() {
        }

        public static FieldContainsTextConverter Instance {
            get {
                return _instance;
            }
        }
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture ) {
            if( !(value is string) ) {
                return null;
            }
            string val = value as string;
            if( targetType == typeof( bool ) ) {
                return val.Length > 0;
            }
            return val;
        }

        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture ) {
            return null;
        }
    }
}
