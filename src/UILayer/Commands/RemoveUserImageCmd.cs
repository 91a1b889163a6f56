/*
 * Asks for confirmation with OK preselected and clears the article's user image path only when the
 * answer is OK; Cancel or closing the box leaves the path in place.
 */
using System.Windows;

namespace GalreLia.UILayer.Commands {
    using GalreLia.ModelLayer.Articles;
    using GalreLia.Utilities;

    public class RemoveUserImageCmd {
        public RemoveUserImageCmd() {
        }
        public void execute( Article art ) {
            MessageBoxResult mbr = MessageBox.Show( TranslationManager.Translate( "RUICmdRemoveQuestion" ), TranslationManager.Translate( "RUICmdRemoveTitle" ), MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.OK );
            if( mbr == MessageBoxResult.OK ) {
                art.ResetImagePathUser();
            }
        }
    }
}
