namespace GalreLia.UILayer.Components
{
    using System.Windows;
    using System.Windows.Controls;

    using GalreLia.ModelLayer.Articles;

    /// <summary>
    /// Control for the display of the statistics of an article.
    /// </summary>
    public partial class ArticleStatisticsComponent : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///  Initializes a new instance of the <see cref="ArticleStatisticsComponent"/> class. 
        /// </summary>
        public ArticleStatisticsComponent()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event Handling

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {            
            // Only composite articles carry rating counters; any other context shows none.
            CompositeArticle ca = this.DataContext as CompositeArticle;
            this.racRating.Data = ca != null ? ca.RatingCounters : null;
        }

        #endregion
        
    }
}
