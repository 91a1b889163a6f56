/*
 * Shows the store statistics held by ObjectPool. The refresh button recomputes them in place, and
 * picking a row in the grid opens that object's view through the view manager.
 */
using System.Windows;
using System.Windows.Controls;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.Components
{
    /// <summary>
    /// Interaction logic for NotOwnedItemsComponent.xaml
    /// </summary>
    public partial class NotOwnedItemsComponent : UserControl
    {
        public NotOwnedItemsComponent()
        {
            InitializeComponent();
            // The shared statistics object is the binding source, so an update shows up here
            // directly.
            this.DataContext = ObjectPool.Instance().StoreStatistics;
        }

        private void btRefreshStat_Click(object sender, RoutedEventArgs e)
        {
            ObjectPool.Instance().StoreStatistics.UpdateStatistics();
        }

        private void dgItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BaseObject bo = dgItems.SelectedItem as BaseObject;
            // A cleared selection or a row that is not a BaseObject does nothing.
            if (bo != null)
            {
                ViewManagerInstance.Get.NavigateToViewFor(bo);
            }
        }
    }
}
