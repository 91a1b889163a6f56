/*
 * Shows the text from a LicenseUtil instance in tbLicense and closes the window when the close
 * button is clicked. The field initializer runs before the constructor body, so _licUtil exists
 * when the text is read.
 */
namespace GalreLia.UILayer {
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for LicenseWindow.xaml
  /// </summary>
  public partial class LicenseWindow : Window {
    public LicenseWindow() {
      InitializeComponent();
      tbLicense.Text = _licUtil.LicenseText;
    }

    private void btClose_Click(object sender, RoutedEventArgs e) {
      this.Close();
    }

    Utilities.LicenseUtil _licUtil = new Utilities.LicenseUtil();
  }
}
