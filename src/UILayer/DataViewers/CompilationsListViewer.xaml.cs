/*
 * Shows a collection of compilation articles by handing it to the alItems list, so adds and
 * removes on the observable collection reach the list with no further code here.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;
using GalreLia.UILayer.Components;

namespace GalreLia.UILayer.DataViewers
{
	/// <summary>
	/// Interaction logic for CompilationsListViewer.xaml
	/// </summary>
	public partial class CompilationsListViewer : UserControl
	{
		public CompilationsListViewer()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Kept so that the getter returns the same collection that is bound to the list.
		/// </summary>
		private ObservableCollection<CompilationArticle> _complist;

		public ObservableCollection<CompilationArticle> CompilationArticleList 
		{
			get
			{
				return _complist;
			}
			set
			{
				_complist = value;
				
				if (_complist != null)
					alItems.ItemsSource = _complist;
				else
					alItems.ItemsSource = null;
				
			}
		}
	}
}
