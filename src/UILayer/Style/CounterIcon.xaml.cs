/*
 * Draws a fill gauge of six segments for a fraction between 0 and 1. Setting Percentage clamps the
 * value and refreshes the display. OnUpdateDisplay shows each segment once its threshold is
 * passed, and switches between the inactive and active borders at zero.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalreLia.UILayer.Style
{
  /// <summary>
  /// Interaction logic for CounterIcon.xaml
  /// </summary>
  public partial class CounterIcon : IconBase
  {
    private float _percentage = 1.0f;

    public CounterIcon()
    {
      InitializeComponent();

      _UpdateDisplay ();
    }

    /// <summary>
    /// Values are clamped, so -0.2 is stored as 0 and 1.7 as 1, and every assignment refreshes the
    /// display.
    /// </summary>
    public float Percentage { 
      get { return _percentage; }
      set {
        if (value < 0.0f)
          _percentage = 0.0f;
        else if (value > 1.0f)
          _percentage = 1.0f;
        else 
          _percentage = value;
        
        _UpdateDisplay ();
      }
    }

    protected override void OnUpdateDisplay () {
      base.OnUpdateDisplay();

      // Example: 0.5 shows p1 to p3 and hides p4 to p6; p6 appears only at exactly 1.0.
      p1.Visibility = (_percentage > 0)    ? Visibility.Visible : Visibility.Hidden;
      p2.Visibility = (_percentage > 0.15) ? Visibility.Visible : Visibility.Hidden;
      p3.Visibility = (_percentage > 0.35) ? Visibility.Visible : Visibility.Hidden;
      p4.Visibility = (_percentage > 0.60) ? Visibility.Visible : Visibility.Hidden;
      p5.Visibility = (_percentage > 0.90) ? Visibility.Visible : Visibility.Hidden;
      p6.Visibility = (_percentage >= 1.0) ? Visibility.Visible : Visibility.Hidden;

      // At 0 only the inactive parts are shown, and any positive value switches to the active
      // border.
      pBorderInactive.Visibility = (_percentage <= 0) ? Visibility.Visible : Visibility.Hidden;
      pInactive.Visibility = (_percentage <= 0) ? Visibility.Visible : Visibility.Hidden;
      pBorderActive.Visibility = (_percentage > 0) ? Visibility.Visible : Visibility.Hidden;
    }
  }
}
