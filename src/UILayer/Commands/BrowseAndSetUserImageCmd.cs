/*
 * Lets the user pick a jpg or png file, starting in the image base folder, and stores it as the
 * article's user image path. The chosen path goes through StripBasePath against the same base
 * folder before it is stored. Cancelling leaves the article unchanged.
 */
using System.Windows;

namespace GalreLia.UILayer.Commands {
    using GalreLia.ModelLayer.Articles;
    using GalreLia.Utilities;

    public class BrowseAndSetUserImageCmd {
        private Window _window;
        public BrowseAndSetUserImageCmd( Window parent ) {
            _window = parent;
        }
        public void execute( Article art ) {
            ChooseFileCmd cmd = new ChooseFileCmd( _window );
            cmd.AddsAnyFilter = false;
            cmd.FilterLabel = "jpg, png";
            cmd.FilterExtensions = "*.jpg;*.png;*.jpeg";
            string initial = FileUtils.GetImageBasePath();
            string filename = cmd.execute( initial );
            if( cmd.OK ) {
                filename = FileUtils.StripBasePath( filename, FileUtils.GetImageBasePath() );
                art.SetImagePathUser( filename );
            }
        }
    }
}
