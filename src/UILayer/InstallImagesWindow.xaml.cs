/*
 * Window that copies downloadable images from a user-chosen folder into the program's image base
 * folder through an InstallImagesCmd. One command instance lives as long as the window and serves
 * as its DataContext, so the install and abort buttons act on the same object the bindings show.
 */
namespace GalreLia.UILayer
{
    using System.Windows;
    using System.Windows.Controls;

    using GalreLia.ModelLayer.Sims3Store;
    using GalreLia.UILayer.Commands;
    using GalreLia.Utilities;

    /// <summary>
    /// Window control that is used for the installation of the images of the downloadables webpage.
    /// </summary>
    public partial class InstallImagesWindow : Window
    {
        #region Fields and Constants

        private InstallImagesCmd _iicmd;
        
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallImagesWindow"/> class.
        /// </summary>
        public InstallImagesWindow()
        {
            this.InitializeComponent();
            this._iicmd = new InstallImagesCmd();
            this.DataContext = this._iicmd;
        }

        #endregion

        #region Event Handling

        private void btBrowseImages_Click(object sender, RoutedEventArgs e)
        {
            ChooseFolderCmd ifc = new ChooseFolderCmd(this);
            // The chooser receives the current text box value, and whatever it returns replaces
            // the text box content.
            this.tbImagesBase.Text = ifc.execute(this.tbImagesBase.Text);
        }

        private void btInstallImages_Click(object sender, RoutedEventArgs e)
        {
            // Both paths are set just before execute, so each run uses the current text box value
            // and the image base path as they are at click time.
            this._iicmd.DestinationPath = FileUtils.GetImageBasePath();
            this._iicmd.SourcePath = this.tbImagesBase.Text;
            this._iicmd.execute();
        }

        private void btClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btAbort_Click(object sender, RoutedEventArgs e)
        {
            // Abort only requests a stop on the shared command. Any reaction of a running install
            // is left to the command.
            this._iicmd.RequestStop();
        }
        #endregion
      
    }
}
