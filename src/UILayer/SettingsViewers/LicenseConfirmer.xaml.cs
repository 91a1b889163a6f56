using GalreLia.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace GalreLia.UILayer.SettingsViewers {
  /// <summary>
  /// Interaction logic for LicenseConfirmer.xaml
  /// </summary>
  public partial class LicenseConfirmer : UserControl {
    private bool _accepted;

    public LicenseConfirmer() {
      InitializeComponent();
      this.DataContext = this;
      Update();
    }

    /// <summary>
    /// Reloads the licence text and the acceptance state shown in the check box from LicenseUtil.
    /// </summary>
    public void Update() {
      LicenseUtil l = new LicenseUtil();
      // The box starts checked only if this version's licence is already accepted. cbAccept is
      // bound TwoWay to Accepted, so the user's choice is written back to Accepted; setting
      // IsChecked here keeps that binding and shows the new state, as Accepted raises no change.
      Accepted = !l.NeedToShowIt;
      cbAccept.IsChecked = Accepted;
      tbLicense.Text = l.LicenseText;
    }

    public bool Accepted {
      get {
        return _accepted;
      }
      set {
        _accepted = value;
      }
    }
  }
}
