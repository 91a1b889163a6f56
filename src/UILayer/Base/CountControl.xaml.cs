/*
 * Shows ownership progress for the bound object as a counter fraction plus an own-all button.
 * Count and TotalCount are dependency properties, and the change callbacks of both re-run
 * _UpdateCounter. The constructor runs it once so the children start in the no-value state.
 * Clicking the button passes the DataContext to SetArticleAsOwnedCmd.
 */
using GalreLia.UILayer.Base;

using System.Windows;
using System.Windows.Controls;

using GalreLia.ModelLayer;

using GalreLia.UILayer.Commands;

namespace GalreLia.UILayer.Base
{
	/// <summary>
	/// Interaction logic for CountControl.xaml
	/// </summary>
	public partial class CountControl : UserControl
	{
		public static readonly DependencyProperty CountProperty = DependencyProperty.Register(
			"Count", typeof(long?), typeof(CountControl), new UIPropertyMetadata(null, _CountChangedCallback)
			);
		public static readonly DependencyProperty TotalCountProperty = DependencyProperty.Register(
			"TotalCount", typeof(long?), typeof(CountControl), new UIPropertyMetadata(null, _TotalCountChangedCallback)
			);

		// -------------------------------------------------------------------
		public CountControl()
		{
			InitializeComponent();
			this._UpdateCounter();
		}
		// -------------------------------------------------------------------
		private static void _CountChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			CountControl cc = (CountControl)obj;
			cc._UpdateCounter();
		}
		// ---
		public long? Count { get { return (long?)GetValue(CountProperty); } set { SetValue(CountProperty, value); } }
		// -------------------------------------------------------------------
		private static void _TotalCountChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			CountControl cc = (CountControl)obj;
			cc._UpdateCounter();
		}
		// ---
		public long? TotalCount { get { return (long?)GetValue(TotalCountProperty); } set { SetValue(TotalCountProperty, value); } }

		// -------------------------------------------------------------------
		private void _UpdateCounter() {
			if(this.Count.HasValue && this.TotalCount.HasValue) {
				// The button is hidden only for partial ownership. With 3 of 10 it is collapsed.
				// With 0 of 10 it is visible and inactive. With 10 of 10 it is visible and active,
				// and 0 of 0 also counts as all owned.
				coOwnAll.Visibility = (Count.Value != TotalCount.Value && Count.Value != 0) ? Visibility.Collapsed : Visibility.Visible;
				coOwnAll.Active = Count.Value == TotalCount.Value;
        
				// Float division, so 3 of 10 gives 0.3.
				ciCounter.Percentage = (float)Count.Value / (float)TotalCount.Value;
			}
			else {
				// If either value is null, the button shows as inactive and the counter resets to
				// 0.
				coOwnAll.Visibility = Visibility.Visible;
				coOwnAll.Active = false;
				ciCounter.Percentage = 0;
			}
		}


		// -------------------------------------------------------------------
		public float Scale {
			get { return ciCounter.Scale; }
			set {
				// The setter scales both children, but the getter reads only the counter's scale.
				ciCounter.Scale = value;
				coOwnAll.Scale = value;
			}
		}

		private void btOwnIt_Click(object sender, RoutedEventArgs e)
		{
			// A DataContext that is not a BaseObject becomes null, and the command then does
			// nothing.
			SetArticleAsOwnedCmd cmd = new SetArticleAsOwnedCmd();
			cmd.execute(this.DataContext as BaseObject);
		}
	}
}
