namespace GalreLia.UILayer.Base
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    
    using GalreLia.ModelLayer.Articles;

    /// <summary>
    /// Encapsulates the functionality of a small button that contains the logo of the
    /// webpage of the downloadables.
    /// </summary>
    public partial class URLButton : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="URLButton"/> class.
        /// </summary>
        public URLButton()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        #region Event handlers

        /// <summary>
        /// Event handler for a click of the imbedded button.
        /// Navigates to the webpage of the current item (if there is any).
        /// </summary>
        /// <param name="sender">
        /// Sender contains item of type <see cref="URLButton"/>.
        /// </param>
        /// <param name="e">
        /// The RouteEventArgs.
        /// </param>
        private void btURLGo_Click(object sender, RoutedEventArgs e)
        {
            // Accepts either an article or a marker wrapping one as the data context; the marker
            // takes precedence.
            Article article = this.DataContext as Article;
            ArticleMarker am = this.DataContext as ArticleMarker;
            if (am != null)
            {
                article = am.Article;
            }

            if (article == null)
            {
                return;
            }

            try
            {
                // Only absolute, well-formed http or https addresses are opened, so file paths or
                // other schemes in URL never reach Process.Start.
                var f = new Uri(article.URL, UriKind.Absolute);
                if (f.IsWellFormedOriginalString()
                    && (f.Scheme == Uri.UriSchemeHttp || f.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(article.URL);
                }
            }
            catch (Exception)
            {
            }            
        }

        #endregion
        
        #endregion        
    }
}
