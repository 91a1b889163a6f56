/*
 * A toggle control for a nullable owned flag. The Value dependency property drives the Active
 * state of owIcon, and a button click flips Value. Null shows as inactive, the same as false.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalreLia.UILayer.Base {
    /// <summary>
    /// Interaction logic for OwnControl.xaml
    /// </summary>
    public partial class OwnControl:UserControl {

        public static readonly DependencyProperty ValueProperty=
          DependencyProperty.Register("Value",typeof(bool?),typeof(OwnControl),new UIPropertyMetadata(null,_ValueChangedCallback));

        public OwnControl() {
            InitializeComponent();
            // The default null raises no change callback, so the icon state is set here once,
            // explicitly.
            _UpdateDisplay();
        }

        public bool? Value {
            get {
                return (bool?) GetValue(ValueProperty);
            }
            set {
                SetValue(ValueProperty,value);
            }
        }

        private static void _ValueChangedCallback(DependencyObject obj,DependencyPropertyChangedEventArgs args) {
            OwnControl control=(OwnControl) obj;
            control._UpdateDisplay();
        }

        private void _UpdateDisplay() {
            owIcon.Active=(Value==null) ? false : Value.Value;
        }

        public float Scale {
            get {
                return owIcon.Scale;
            }
            set {
                owIcon.Scale=value;
            }
        }

        /// <summary>
        /// Null and false both become true, and true becomes false, so a click never returns Value
        /// to null.
        /// </summary>
        private void btOwnIt_Click(object sender,RoutedEventArgs e) {
            if(Value==null) {
                Value=true;
            } else {
                Value=!Value.Value;
            }
        }

    }
}
