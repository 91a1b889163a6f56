/*
 * Wraps a search text box and a result list for use by other views. Owners supply the result
 * items, read or set the search text, and subscribe their own handlers to text changes and
 * selection changes. A mouse handler turns the clicked row's data object into navigation through
 * the shared view manager.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;
using GalreLia.ModelLayer;

namespace GalreLia.UILayer.Components
{
    /// <summary>
    /// Interaction logic for SearchControl.xaml
    /// </summary>
    public partial class SearchControl : UserControl
    {
        public SearchControl()
        {
            InitializeComponent();
        }

        public System.Collections.IEnumerable ResultItemsSource { 
            get { return lvSearchResults.ItemsSource; }
            set { lvSearchResults.ItemsSource = value; }
        }
        
        /// <summary>
        /// Handlers are only ever added here; repeated calls subscribe the same handler again.
        /// </summary>
        public void AddSearchStringChangedEventHandler (TextChangedEventHandler handler) {
            tbSearch.TextChanged += handler;
        }

        public void AddItemSelectedEventHandler (SelectionChangedEventHandler handler) {
            lvSearchResults.SelectionChanged += handler;
        }

        public Object ActiveItem { 
            get { return lvSearchResults.SelectedItem; }
        }

        public string SearchText { 
            get { return tbSearch.Text; }
            set { tbSearch.Text = value; }
        }

        /// <summary>
        /// Uses the DataContext of the element that raised the event; if that context is not a
        /// BaseObject, bo is null and is still passed on for navigation.
        /// </summary>
        private void ActivateSelectedItem (object sender, MouseButtonEventArgs e) {
            FrameworkElement fe = e.Source as FrameworkElement;

			if (fe != null) {
                BaseObject bo = fe.DataContext as BaseObject;
                ViewManagerInstance.Get.NavigateToViewFor(bo);
			}   
        }
    }
}
