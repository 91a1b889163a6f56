/*
 * Landing view whose buttons pass one part of the store to the shared view manager: compilations,
 * sets or items. A fourth button opens the search view.
 */
namespace GalreLia.UILayer.DataViewers
{
    using System.Windows.Controls;

    using GalreLia.ModelLayer;
    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Ontology;

    /// <summary>
    /// Startup view that appears when the program is launched.
    /// </summary>
    public partial class StartupViewer : UserControl
    {
        #region Constructors and Destructors

        public StartupViewer()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event Handling

        private void tbDisplayCompilations_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The collection is read from the object pool at click time, so the view gets whatever
            // the store holds at that moment.
            UILayer.Components.ViewManagerInstance.Get.NavigateToViewFor(ObjectPool.Instance().Store.Compilations);            
        }

        private void tbDisplaySets_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UILayer.Components.ViewManagerInstance.Get.NavigateToViewFor(ObjectPool.Instance().Store.Sets);
        }
        
        private void tbDisplayItems_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The cast selects the NavigateToViewFor overload that takes an OntologyItem. An
            // untyped null would not tell the compiler which reference-type overload to use.
            UILayer.Components.ViewManagerInstance.Get.NavigateToViewFor((OntologyItem)null);
        }

        private void tbSearch_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            UILayer.Components.ViewManagerInstance.Get.NavigateToSearchItemView();
        }

        #endregion        
    }
}
