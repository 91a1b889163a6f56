/*
 * A user control that shows a list of articles under a caption, where a link click opens the view
 * for the clicked article. The ItemSource and DisplayName dependency properties push their values
 * into lvArticles and lbDisplayName through change callbacks, so XAML bindings update the visuals.
 * Link clicks routed to Hyperlink_RequestNavigate hand the entry's data context to the shared view
 * manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace GalreLia.UILayer.Components
{
	/// <summary>
    /// Interaction logic for ArticleLinkList.xaml
	/// </summary>
    public partial class ArticleLinkList : UserControl
	{
        public ArticleLinkList()
		{
			this.InitializeComponent();
		}

        public static readonly DependencyProperty ItemSourceProperty = DependencyProperty.Register(
            "ItemSource", typeof(System.Collections.IEnumerable),
            typeof(ArticleLinkList), new UIPropertyMetadata(null, _ItemSourceChangedCallback));

        private static void _ItemSourceChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ArticleLinkList list = (ArticleLinkList)obj;
            list._UpdateItemSource();
        }

        public System.Collections.IEnumerable ItemSource
        {
            get { return (System.Collections.IEnumerable)GetValue(ItemSourceProperty); }
            set { SetValue(ItemSourceProperty, value); }
        }

        /// <summary>
        /// Runs on every ItemSource change. Old sort descriptions are cleared before the ascending
        /// Name_EN_DE sort is added, so they do not pile up, and a source whose view cannot sort
        /// keeps its own order.
        /// </summary>
        private void _UpdateItemSource()
        {
            lvArticles.ItemsSource = ItemSource;
            if (lvArticles.Items.CanSort)
            {
                lvArticles.Items.SortDescriptions.Clear();
                lvArticles.Items.SortDescriptions.Add(new SortDescription("Name_EN_DE", ListSortDirection.Ascending));
            }
        }

        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register(
            "DisplayName", typeof(string),
            typeof(ArticleLinkList), new UIPropertyMetadata(null, _DisplayNameChangedCallback));

        private static void _DisplayNameChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ArticleLinkList list = (ArticleLinkList)obj;
            list._UpdateDisplayName();
        }

        public String DisplayName
        {
            get { return (String)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        private void _UpdateDisplayName()
        {
            lbDisplayName.Text = DisplayName;
        }

        /// <summary>
        /// The article is taken from the DataContext of the clicked content element, not from the
        /// link's URI, and a context that is not a BaseObject reaches NavigateToViewFor as null.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            FrameworkContentElement element = e.OriginalSource as FrameworkContentElement;
            if (element != null)
            {
                ModelLayer.BaseObject art = element.DataContext as ModelLayer.BaseObject;
                ViewManagerInstance.Get.NavigateToViewFor(art);
            }
            // The event is marked handled in every case, so no other handler acts on the
            // navigation request.
            e.Handled = true;
        }
    }
}
