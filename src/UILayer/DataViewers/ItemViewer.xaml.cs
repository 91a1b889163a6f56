/*
 * Shows one ItemArticle across several child controls and lets the user step through a list of
 * articles. Setting ItemArticle pushes the item, or null, into every child control. The list
 * browser's change event feeds the chosen article back into that same setter. A toggle handler
 * swaps between the category panel and the tag panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using GalreLia.ModelLayer.Articles;
using GalreLia.Utilities;
using GalreLia.UILayer.Components;

namespace GalreLia.UILayer.DataViewers
{
    /// <summary>
    /// Interaction logic for ItemViewer.xaml
    /// </summary>

    public partial class ItemViewer : UserControl
    {       
        ItemArticle _item;        
       
        public ItemViewer()
        {
            InitializeComponent();

            // Browsing in the list browser updates the whole viewer through this handler.
            anListBrowser.CurrentArticleChanged += new EventHandler(anListBrowser_CurrentArticleChanged);
        }

        /// <summary>
        /// Passes straight through to the list browser; the viewer keeps no copy of the list.
        /// </summary>
        public IEnumerable BrowseList
        {
            get
            {
                return anListBrowser.BrowseList;
            }
            set
            {
                anListBrowser.BrowseList = value;
            }
        }

        public ItemArticle ItemArticle
        {
            get
            {
                return _item;
            }
            set
            {
                // A null value clears every child control, so no part of the view keeps showing
                // the previous item.
                _item = value;
                if (_item != null)
                {
                    allParentsets.ItemSource = _item.AllParents;
                    alParentsImages.ItemsSource = _item.AllParents;
                    ollCategories.DataContext = _item;
                    adcItemDetails.DataContext = _item;
                    aicImage.DataContext = _item;
                    atcTitle.DataContext = _item;
                    aicInventory.Inventory = _item.Inventory;
                    aicInventory.Item = _item;
                    anListBrowser.CurrentArticle = _item;
                    tcTags.CurrentArticle = _item;
                }
                else
                {
                    allParentsets.ItemSource = null;
                    alParentsImages.ItemsSource = null;
                    ollCategories.DataContext = null;
                    adcItemDetails.DataContext = null;
                    aicImage.DataContext = null;
                    atcTitle.DataContext = null;
                    aicInventory.Inventory = null;
                    aicInventory.Item = null;
                    anListBrowser.CurrentArticle = null;
                    tcTags.CurrentArticle = null;

                }
            } 
        }

        void anListBrowser_CurrentArticleChanged(object sender, EventArgs e)
        {
            // Anything that is not an ItemArticle, including null, is ignored, and the current
            // item stays displayed.
            ItemArticle anItem = anListBrowser.CurrentArticle as ItemArticle;
            if ( anItem != null)
            {
                this.ItemArticle = anItem;
            }
        }

        void _ToggleTagDisplay(object sender, RoutedEventArgs e)
        {
            // The tag panel's current state decides the swap. If tags are Visible, categories
            // become Visible and tags Collapsed. Otherwise, including Hidden, tags become Visible
            // and categories Collapsed, so only one of the two panels is shown.
            Visibility v = tcTags.Visibility;
            ollCategories.Visibility = v == Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;
            tcTags.Visibility = v == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
