/*
 * One-way converter used through the shared Instance. It scales a long by 90/100 and returns a
 * string when the binding target asks for one.
 */
using System;
using System.Windows.Data;

namespace GalreLia.UILayer.Base {

    /// <summary>
    /// Zur Darstellung von Rating in der oberfläche. von 50 er-Punkte Skala auf 45 er-Sterne Skala
    /// </summary>
    public class RatingScaleConverter:IValueConverter {

        private static RatingScaleConverter _instance=new RatingScaleConverter();

        private RatingScaleConverter() {
        }

        public static RatingScaleConverter Instance {
            get {
                return _instance;
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Only a boxed Int64 is converted; an int, a null or any other value yields null.
            if (!(value is Int64)) {
                return null;
            }
            long l=(long) value;
            // Integer division truncates toward zero: 50 gives 45, and 37 gives 3330/100 = 33.
            l=(l*90)/100;
            if (targetType==typeof(String)) {
                return l.ToString();
            }
            return l;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return null;
        }

    }
}
