/*
 * Turns a bound bool into a Visibility for WPF bindings. VisibilityCondition chooses normal,
 * inverted or always-visible output. Deriving from DependencyObject lets that condition be a
 * dependency property, so XAML can set it or bind it.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace GalreLia.UILayer.Base {
    [ValueConversion( typeof( bool ), typeof( int ) )]
    public class BoolToVisibilityConverter : DependencyObject, IValueConverter {
        /// <summary>
        /// The registered default of 1 means a converter with no condition set shows the element
        /// for true and collapses it for false. The change callback does nothing.
        /// </summary>
        public static readonly DependencyProperty VisibilityConditionProperty = DependencyProperty.Register( "VisibilityCondition", typeof( int ),
                                typeof( BoolToVisibilityConverter ), new UIPropertyMetadata( 1, new PropertyChangedCallback( _VisibilityConditionChangedCallback ) ) );

        /// <summary>
        /// A value that is not a bool counts as false.
        /// </summary>
        public object Convert( object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture ) {
            bool bval = false;
            if( value is bool ) {
                bval = (bool)value;
            }
            // Condition 0 hides the element when the value is true, 1 (the default) shows it when
            // true, and any other value always shows it.
            switch( VisibilityCondition ) {
                case 0:
                    // Collapsed, not Hidden, so the element also gives up its layout space.
                    return bval ? Visibility.Collapsed
                        : Visibility.Visible;
                case 1:
                    return bval ? Visibility.Visible
                        : Visibility.Collapsed;
                default:
                    return Visibility.Visible;
            }
        }

        public object ConvertBack( object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture ) {
            return null;
        }

        private static void _VisibilityConditionChangedCallback( DependencyObject obj, DependencyPropertyChangedEventArgs args ) {
        }

        public int VisibilityCondition {
            get {
                // The cast holds because the property is registered with type int.
                return (int)GetValue( VisibilityConditionProperty );
            }
            set {
                SetValue( VisibilityConditionProperty, value );
            }
        }
    }
}
