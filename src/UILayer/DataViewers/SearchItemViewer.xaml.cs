/*
 * Search panel that runs SearchItemsCmd on the entered text. It then shows either the result list
 * or a no-result message and sets a title holding the query and the hit count.
 */
using System;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.DataViewers
{
	/// <summary>
	/// Interaction logic for SearchItemViewer.xaml
	/// 
	/// </summary>
	public partial class SearchItemViewer : UserControl
	{
		public SearchItemViewer()
		{
			this.InitializeComponent();
			// Until the first search, neither the list nor the no-result message takes layout
			// space.
			this.alItems.Visibility = Visibility.Collapsed;
			this.tbNoResult.Visibility = Visibility.Collapsed;
		}

		private void btSearch_Click(object sender, RoutedEventArgs e) {
			GalreLia.ModelLayer.Commands.SearchItemsCmd cmd = new GalreLia.ModelLayer.Commands.SearchItemsCmd();
			ObservableCollection<ItemArticle> items = cmd.execute(this.tbSearchString.Text);
			this.alItems.ItemsSource = items;
			// After a search the two swap using Hidden, which keeps their space, while the
			// no-search hint is collapsed.
			this.alItems.Visibility = items.Count == 0 ? Visibility.Hidden : Visibility.Visible;
			this.tbNoResult.Visibility = items.Count == 0 ? Visibility.Visible : Visibility.Hidden;
			this.tbNoSearch.Visibility = Visibility.Collapsed;
			// Tag keeps the formatted title, and the label reuses it.
			this.Tag = String.Format(Utilities.TranslationManager.Translate("SIVTitleTag"), this.tbSearchString.Text, items.Count.ToString());
			this.lblTitle.Text = this.Tag as string;
		}


		private void UserControl_Loaded(object sender, RoutedEventArgs e) {
			Keyboard.Focus(this.tbSearchString);
		}
		
	}
}
