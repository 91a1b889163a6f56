using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.Components {
    /// <summary>
    /// Code behind class for ArticleActionButton.xaml
    /// </summary>
    public partial class ArticleActionButton {
        public ArticleActionButton() {
            InitializeComponent();
        }


        /// <summary>
        /// Handles a change of the data context.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Arguments for the change event.</param>
        private void UserControl_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) {
            // Runs for every data context change, including a change to null or to a
            // non-BaseObject value; in both cases the facade receives null and the icon and
            // tooltip are reset from it.
            SpecialInfosFacade infos = new SpecialInfosFacade(DataContext as BaseObject);
            this.siIcon.Active = infos.HasSpecialInfo;
            this.ToolTip = infos.InfoText;
        }


        /// <summary>
        /// Handles click on action button.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btActions_Click(object sender, System.Windows.RoutedEventArgs e) {
            // A data context that is not a BaseObject passes null on to the navigation call.
            BaseObject model = DataContext as BaseObject;
            ViewManagerInstance.Get.NavigateToViewFor(model);
        }
    }
}
