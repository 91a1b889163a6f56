/*
 * Displays a nullable rating in a WPF user control. Each change to the Value dependency property
 * is forwarded to the sicn element as a long, with null shown as 0. Scale reads and writes sicn's
 * scale directly. The slValue element takes this control as its DataContext and is visible only
 * while the mouse is over the grid.
 */
namespace GalreLia.UILayer.Base {
  using System;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows;

  /// <summary>
  /// Interaction logic for RatingControl.xaml
  /// </summary>
  public partial class RatingControl : UserControl {
    public RatingControl() {
      InitializeComponent();
      // Pushes the default value once, because the change callback does not run for the initial
      // null.
      _UpdateValue(Value);
      Scale = 1.0f;
      // Lets bindings on slValue resolve against this control's properties, such as Value.
      slValue.DataContext = this;
    }

    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
      "Value", // property name
      typeof(Nullable<long>), // property type, also writeable
      typeof(RatingControl), // our own type
      new UIPropertyMetadata(null, _ValueChangedCallback));

    /// <summary>
    /// The callback is static, so it casts the owner back to RatingControl to update that
    /// instance's sicn.
    /// </summary>
    static void _ValueChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
      RatingControl which = (RatingControl)obj;
      which._UpdateValue((Nullable<long>)args.NewValue);
    }

    public Nullable<long> Value {
      get { return (Nullable<long>)GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }

    void _UpdateValue(Nullable<long> value) {
      long localValue = value.HasValue ? value.Value : 0;
      sicn.Value = localValue;
    }

    public float Scale {
      get { return sicn.Scale; }
      set { sicn.Scale = value; }
    }

    private void Grid_MouseEnter(object sender, MouseEventArgs e) {
      slValue.Visibility = Visibility.Visible;
    }

    private void Grid_MouseLeave(object sender, MouseEventArgs e) {
      slValue.Visibility = Visibility.Hidden;
    }

  }
}
