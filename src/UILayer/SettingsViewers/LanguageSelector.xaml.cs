/*
 * Lists the translation manager's languages and preselects the one saved as a three-letter code in
 * settings. Each selection change saves the new code and switches the current UI language at once.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using GalreLia.Utilities;

namespace GalreLia.UILayer.SettingsViewers
{
    /// <summary>
    /// Interaction logic for LanguageSelector.xaml
    /// </summary>
    public partial class LanguageSelector : UserControl
    {
        public LanguageSelector()
        {
            InitializeComponent();
            lvLanguage.ItemsSource = TranslationManager.Instance.LanguagesList;
            lvLanguage.SelectedItem = TranslationManager.Instance.GetByThreeLetterIsoName( Properties.Settings.Default.S3SUILanguage );
        }

        public void Update()
        {
            // With nothing selected, the first language is chosen, which raises SelectionChanged
            // and so saves it.
            if( lvLanguage.SelectedItem == null )
                lvLanguage.SelectedIndex = 0;
        }

        private void lvLanguage_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            CultureInfo ci = lvLanguage.SelectedItem as CultureInfo;
            // A cleared selection stores null and sets the current language to null.
            string threeLetterCode = ( ci == null ) ? null : ci.ThreeLetterISOLanguageName;
            Properties.Settings.Default.S3SUILanguage = threeLetterCode;
            // Persisted on every change, with no separate confirm step.
            Properties.Settings.Default.Save();
            TranslationManager.Instance.CurrentLanguage = ci;
        }
    }
}
