/*
 * Switches the UI language to German through the setting and CurrentLanguage, then checks a plain
 * and a formatted translation. It restores English in finally and checks that the English text is
 * back.
 */
using GalreLia.Properties;
using GalreLia.Utilities;
using Xunit;

public class TranslationTests
{
    [Fact]
    public void GermanUIReadsTheGermanSatellite()
    {
        TestStore.NewBase();
        var translations = TranslationManager.Instance;
        // Captured before the switch so that it can be compared with the text after English is
        // restored.
        string cancel = TranslationManager.Translate("AACancel");
        try
        {
            // LanguageSelector.lvLanguage_SelectionChanged
            var german = translations.GetByThreeLetterIsoName("deu");
            Settings.Default.S3SUILanguage = german.ThreeLetterISOLanguageName;
            translations.CurrentLanguage = german;

            Assert.Equal("Abbrechen", TranslationManager.Translate("AACancel"));
            Assert.Equal("Der Bildordner /x/Bilder ist nicht vorhanden.",
                string.Format(TranslationManager.Translate("InstallationImagePathError"), "/x/Bilder"));
        }
        finally
        {
            // Restores English even when an assertion fails, so later tests in the same process
            // don't read German strings.
            translations.CurrentLanguage = translations.GetByThreeLetterIsoName("eng");
        }
        Assert.Equal(cancel, TranslationManager.Translate("AACancel"));
        Assert.Equal("Cancel", cancel);
    }
}
