/*
 * Shows an article image with browse and remove buttons that run commands on the Article held in
 * DataContext. Both buttons stay faded until the pointer is over either one. The mouse handlers
 * set one shared flag, and _UpdateOpacity applies it to both buttons.
 */
using System.Windows;
using System.Windows.Controls;
using GalreLia.ModelLayer.Articles;
using GalreLia.UILayer.Base;
using GalreLia.UILayer.Commands;
using System.Windows.Input;

namespace GalreLia.UILayer.Components
{
    public partial class ArticleImageComponent : UserControl
    {

        /// <summary>
        /// One flag serves both buttons, so hovering over either makes both fully opaque.
        /// </summary>
        private bool _isVisible = false;

        public ArticleImageComponent()
        {
            InitializeComponent();
            // Runs after InitializeComponent, once the buttons exist, so the control starts with
            // both faded.
            _UpdateOpacity();
        }

        private void btBrowseImage_Click(object sender, RoutedEventArgs e)
        {
            Article _article = this.DataContext as Article;

            BrowseAndSetUserImageCmd _bc = new BrowseAndSetUserImageCmd(null);

            // A click is ignored when there is no Article in the context.
            if (_article != null)
            {
                _bc.execute(_article);
            }
        }

        private void btBrowseImage_MouseEnter(object sender, MouseEventArgs e)
        {
            _isVisible = true;
            _UpdateOpacity();
        }

        private void btBrowseImage_MouseLeave(object sender, MouseEventArgs e)
        {
            _isVisible = false;
            _UpdateOpacity();
        }

        private void btRemoveImage_Click(object sender, RoutedEventArgs e)
        {
            Article _article = this.DataContext as Article;

            RemoveUserImageCmd _uc = new RemoveUserImageCmd();

            // Same guard as for browsing: the remove command runs only for an Article.
            if (_article != null)
            {
                _uc.execute(_article);
            }
        }

        private void btRemoveImage_MouseEnter(object sender, MouseEventArgs e)
        {
            _isVisible = true;
            _UpdateOpacity();
        }

        private void btRemoveImage_MouseLeave(object sender, MouseEventArgs e)
        {
            _isVisible = false;
            _UpdateOpacity();
        }
        #region Private Methods
        private void _UpdateOpacity()
        {
            // Example: when the pointer enters btRemoveImage, the flag becomes true and both
            // buttons go from 0.2 to 1.0. When it leaves, both return to 0.2.
            btBrowseImage.Opacity = _isVisible ? 1.0 : 0.2;
            btRemoveImage.Opacity = _isVisible ? 1.0 : 0.2;
        }
        #endregion Private Methods

    }

}
