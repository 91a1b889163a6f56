/*
 * Code-behind for a view that browses the articles belonging to one ontology item. The user picks
 * an item from one of several selection lists. Each list's handler sets OntologyItem, and the
 * setter refreshes the article list, the title and every selection list. Game classifications work
 * in two steps: picking a group fills cbObjectsBy with that group's tags, and picking a tag
 * selects it as the item. A search box selects the matching articles in the list, and a combo box
 * filters the list by owned state.
 */
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;
using GalreLia.Utilities;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GalreLia.UILayer.Components;

namespace GalreLia.UILayer.DataViewers {
	/// <summary>
	/// Interaction logic for OntologyViewer.xaml
	/// </summary>
	public partial class OntologyViewer : UserControl {
    private OntologyItem _ontologyItem;
    /// <summary>
    /// Serves as the DataContext. It supplies the tag groups and classification list the XAML binds
    /// to.
    /// </summary>
    private OntologyViewerModel _model = new OntologyViewerModel();

    public OntologyViewer() {
			InitializeComponent();
      _model.GameClassifications = new List<TagGroupOntology>();
      this.DataContext = _model;

      // These six groups are the choices the game-classification selector offers.
      _model.GameClassifications.Add(_model.Tags.ObjectsByFunctionGroup);
      _model.GameClassifications.Add(_model.Tags.ObjectsByRoomGroup);
      _model.GameClassifications.Add(_model.Tags.HairByGenderAgeGroup);
      _model.GameClassifications.Add(_model.Tags.GenderAgeClothingCategoryGroup);
      _model.GameClassifications.Add(_model.Tags.BuildGroup);
      _model.GameClassifications.Add(_model.Tags.SpecialGroup);

      _UpdateOntologyItem();
      scSetSearch.AddItemSelectedEventHandler(SearchResultActivated);
      scSetSearch.AddSearchStringChangedEventHandler(SearchStringChanged);
      // The search results are the articles that the search has selected in the list.
      scSetSearch.ResultItemsSource = alItems.SelectedItems;
      // Index 0 leaves the list unfiltered by ownership.
      cbOwnFilter.SelectedIndex = 0;
      _UpdateOwnFilter();
    }

    public OntologyItem OntologyItem {
      get {
        return _ontologyItem;
      }
      set {
        _ontologyItem = value;
        _UpdateOntologyItem();
      }
    }

    private void _UpdateOntologyItem() {
      // A null item empties the article list.
      alItems.ItemsSource = (_ontologyItem != null) ? _ontologyItem.Articles : null;
      otlTitle.Ontology = _ontologyItem;

      this.Tag = otlTitle.Tag;

      // Only the selection list that matches the item's type shows it. All the others are set to
      // null, and their handlers ignore null, so clearing them does not change the item again.
      cbCategorySelectionList.SelectedItem = (_ontologyItem is CategoryOntology) ? _ontologyItem : null;
      cbFlagsSelectionlist.SelectedItem = (_ontologyItem is FlagsOntology) ? _ontologyItem : null;
      cbRatingSelectionList.SelectedItem = (_ontologyItem is RatingOntology) ? _ontologyItem : null;
      cbPriceSelectionList.SelectedItem = (_ontologyItem is PriceOntology) ? _ontologyItem : null;
      cbObjectsBy.SelectedItem = (_ontologyItem is TagOntology) ? _ontologyItem : null;
      // Clearing the search text resets the search for each new item.
      scSetSearch.SearchText = "";
    }

    private void cbCategorySelectionList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      if (cbCategorySelectionList.SelectedItem != null) {
        OntologyItem = (OntologyItem)cbCategorySelectionList.SelectedItem;
      }
    }

    private void cbPriceSelectionList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (cbPriceSelectionList.SelectedItem != null) {
        OntologyItem = (OntologyItem)cbPriceSelectionList.SelectedItem;
			}
    }

    private void cbFlagsSelectionlist_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (cbFlagsSelectionlist.SelectedItem != null) {
        OntologyItem = (OntologyItem)cbFlagsSelectionlist.SelectedItem;
			}
    }

    private void cbRatingSelectionList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (cbRatingSelectionList.SelectedItem != null) {
        OntologyItem = (OntologyItem)cbRatingSelectionList.SelectedItem;
			}
    }

    private void cbGameClassifications_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      if (cbGameClassifications.SelectedItem != null) {
        // This only fills the tag list. The current item changes when a tag is picked in
        // cbObjectsBy.
        cbObjectsBy.ItemsSource = (cbGameClassifications.SelectedItem as TagGroupOntology).Tags;
      }
    }

    private void cbObjectsBy_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      if (cbObjectsBy.SelectedItem != null) {
        OntologyItem = (OntologyItem)cbObjectsBy.SelectedItem;
      }
    }

    private void SearchStringChanged(object sender, TextChangedEventArgs e) {
      // Matching articles are selected rather than filtered, so the whole list stays visible.
      alItems.SelectAllContaining(scSetSearch.SearchText);
    }

    private void SearchResultActivated(object sender, SelectionChangedEventArgs e) {
      alItems.ScrollToItem(scSetSearch.ActiveItem);
    }

    private void cbOwnFilter_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      _UpdateOwnFilter();
    }

    private void _UpdateOwnFilter() {
      // Index 1 shows owned articles and index 2 shows articles not owned. Any other index removes
      // the filter.
      if (cbOwnFilter.SelectedIndex == 1) {
        alItems.OwnFilter = ArticleFilter.OwnedFilterType.owned;
        return;
      }
      if (cbOwnFilter.SelectedIndex == 2) {
        alItems.OwnFilter = ArticleFilter.OwnedFilterType.notowned;
        return;
      }
      alItems.OwnFilter = ArticleFilter.OwnedFilterType.none;

    }
  }

  /// <summary>
  /// Exposes the pool's tag definitions and store to the view. These are read again on every
  /// access.
  /// </summary>
  internal class OntologyViewerModel : Subject {
    public ModelLayer.Ontology.TagsDefinition Tags { 
      get {
        return ModelLayer.ObjectPool.Instance().Tags;
      }
    }
    public ModelLayer.Sims3Store.Store Store {
      get {
        return ModelLayer.ObjectPool.Instance().Store;
      }
    }
    public List<TagGroupOntology> GameClassifications {
      get; set;
    }
  }

}
