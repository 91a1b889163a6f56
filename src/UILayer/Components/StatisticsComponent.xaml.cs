/*
 * Lists the store statistics from the shared ObjectPool. A button switches between the main groups
 * and the full group list, and row selection is cleared so rows never stay highlighted.
 */
using System.Windows;
using System.Windows.Controls;

using GalreLia.Utilities;
using GalreLia.ModelLayer;
using GalreLia.UILayer.Base;

namespace GalreLia.UILayer.Components
{
	/// <summary>
	/// Interaction logic for StatisticsComponent.xaml
	/// </summary>
	public partial class StatisticsComponent : UserControl
	{
		public StatisticsComponent()
		{
			InitializeComponent();
			_ToggleCompleteStatsDisplay();
		}

		private void _ToggleCompleteStatsDisplay() {
			// A null source on the first call, or the full list, switches to MainGroups. Any other
			// source switches to Groups, so each click alternates. If StoreStatistics is null, the
			// source stays as it is.
			if(lvStatistics.ItemsSource == null || lvStatistics.ItemsSource == ObjectPool.Instance().StoreStatistics.Groups) {
				if(ObjectPool.Instance().StoreStatistics != null)
					lvStatistics.ItemsSource = ObjectPool.Instance().StoreStatistics.MainGroups;
			}
			else {
				if(ObjectPool.Instance().StoreStatistics != null)
					lvStatistics.ItemsSource = ObjectPool.Instance().StoreStatistics.Groups;
			}
		}

		private void btCompleteStats_Click(object sender, RoutedEventArgs e)
		{
			_ToggleCompleteStatsDisplay();
		}

		private void btRefreshStat_Click(object sender, RoutedEventArgs e)
		{
			// Recomputes the statistics without reassigning the list's source.
			ObjectPool.Instance().StoreStatistics.UpdateStatistics();
		}

		private void lvStatistics_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// deselect item if something is selected (prevent highlighting)
			if(this.lvStatistics.SelectedItem != null)
				this.lvStatistics.SelectedItem = null;
		}

		private void lvStatisticsGroups_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// deselect item if something is selected (prevent highlighting)
			ListView lv = sender as ListView;
			// Casting sender lets one handler serve every nested group list.
			if(lv != null && lv.SelectedItem != null)
				lv.SelectedItem = null;
		}
	}
}
