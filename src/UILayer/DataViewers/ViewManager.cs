/*
 * Keeps a bounded back/forward history of viewer controls and raises ActivateViewer whenever the
 * shown viewer changes. Install creates the single instance in ViewManagerInstance.Get, and
 * Instance reads it back. Each NavigateToViewFor overload builds a fresh viewer for its data, tags
 * it with a display name and passes it to _NavigateToView. That method trims forward entries, caps
 * the list, appends and moves the pointer. NavigatePrev and NavigateNext only move the pointer.
 * After every change, _UpdateNavigationProperties recomputes the Prev/Next flags and names and
 * announces them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Articles;
using GalreLia.UILayer.Commands;
using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Ontology;
using GalreLia.UILayer.Components;
using GalreLia.Utilities;

namespace GalreLia.UILayer.DataViewers
{
  public class ViewManager : Subject, IViewManager {
    /// <summary>
    /// Once the history holds this many entries, the oldest entry is dropped before a new one is
    /// added.
    /// </summary>
    private static int MAX_NOF_ENTRIES = 20;

    public delegate void ActivateViewerHandler (UserControl control);

    public event ActivateViewerHandler ActivateViewer;

    /// <summary>
    /// Must run before Instance; Instance uses an as-cast, so it returns null if Get holds
    /// something else.
    /// </summary>
    public static void Install () {
       ViewManagerInstance.Get = new ViewManager ();
    }
    public static ViewManager Instance () {
      return ViewManagerInstance.Get as ViewManager;
    }

    private List<UserControl> _history = new List<UserControl>();
    /// <summary>
    /// -1 marks an empty history; otherwise it is the index of the current viewer.
    /// </summary>
    private int _historyPointer = -1;

    public void RequestActivateViewer(UserControl control) {
      // Raises the event directly, so at least one handler must be subscribed before any
      // navigation.
      ActivateViewer(control);
    }

    public bool CanNavigatePrev { get; set; }
    public bool CanNavigateNext { get; set; }
    public string PrevName { get; set; }
    public string NextName { get; set; }

    /// <summary>
    /// Returns null whenever the pointer falls outside the list, including the empty state at -1.
    /// </summary>
    public UserControl CurrentViewer {
      get {
        if (_historyPointer >= _history.Count || _historyPointer < 0)
          return null;
        else
          return _history[_historyPointer];
      }
    }
     
    private ViewManager () {
      _UpdateNavigationProperties ();
    }

    /// <summary>
    /// The names come from the neighbouring viewers' Tag values and are empty when there is no
    /// neighbour in that direction.
    /// </summary>
    private void _UpdateNavigationProperties () {
      CanNavigatePrev = (_historyPointer > 0);
      CanNavigateNext = (_historyPointer < _history.Count-1);

      PrevName = (CanNavigatePrev) ? _history[_historyPointer-1].Tag.ToString() : "";
      NextName = (CanNavigateNext) ? _history[_historyPointer+1].Tag.ToString() : "";

      _PropertyChanged("CanNavigateNext");
      _PropertyChanged("CanNavigatePrev");
      _PropertyChanged("PrevName");
      _PropertyChanged("NextName");
    }

    public void ResetNavigation () {
      _history.Clear ();
      _historyPointer = -1;
      _UpdateNavigationProperties ();
    }

    public void NavigateToViewFor (SetArticle set) {
    	SetViewer view = new SetViewer();
	    view.SetArticle = set;
      view.Tag = set.Name_EN_DE;
      _NavigateToView (view);
    }

    public void NavigateToViewFor (ItemArticle item) {
	    ItemViewer view = new ItemViewer();
	    view.ItemArticle = item;
      view.Tag = item.Name_EN_DE;
      _NavigateToView (view);
    }

    public void NavigateToViewFor (ArticleMarker marker) {
      NavigateToViewFor (marker.Article);
    }

    public void NavigateToViewFor (CompilationArticle comp) {
      CompilationViewer view = new CompilationViewer();
      view.CompilationArticle = comp;
      view.Tag = comp.Name_EN_DE;
      _NavigateToView(view);
    }
     
    public void NavigateToViewFor (OntologyItem onti) {
	    OntologyViewer view = new OntologyViewer();
	    view.OntologyItem = onti;
      _NavigateToView (view);
    }
     
    public void NavigateToViewFor (ObservableCollection<SetArticle> list) {
      SetListViewer view = new SetListViewer();
      view.SetArticleList = list;
      view.Tag = TranslationManager.Translate("ViewManagerSetLVTag");
      _NavigateToView(view);
    }

    public void NavigateToViewFor(ObservableCollection<CompilationArticle> list) {
      CompilationsListViewer view = new CompilationsListViewer();
      view.CompilationArticleList = list;
      view.Tag = TranslationManager.Translate("ViewManagerCompilationsLVTag");
      _NavigateToView(view);
    }

    /// <summary>
    /// The type tests run in order and the first match wins; null or any other type falls back to
    /// the home view.
    /// </summary>
    public void NavigateToViewFor (BaseObject obj) {
      if (obj is OntologyItem)
	      NavigateToViewFor(obj as OntologyItem);
      else if (obj is CompilationArticle)
        NavigateToViewFor (obj as CompilationArticle);
      else if (obj is SetArticle)
	      NavigateToViewFor (obj as SetArticle);
      else if (obj is ItemArticle)
        NavigateToViewFor (obj as ItemArticle);
      else if (obj is ArticleMarker)
        NavigateToViewFor (obj as ArticleMarker);
      else
        NavigateToHomeView ();
    }

    /// <summary>
    /// Items, given directly or through a marker, open in an ItemViewer that also receives the list
    /// to browse; everything else is dispatched without the list.
    /// </summary>
    public void NavigateToViewFor (BaseObject obj, System.Collections.IEnumerable ofList) {
	    ItemArticle item = obj as ItemArticle;
	    ArticleMarker marker = obj as ArticleMarker;
	    ItemArticle itemOfMarker = null;
	    if (marker != null) {
	      itemOfMarker = marker.Article as ItemArticle;
	    }
	    if (item != null || itemOfMarker != null) {
	      if (item == null)
	        item = itemOfMarker;
	      ItemViewer view = new ItemViewer ();
	      view.ItemArticle = item;
	      view.BrowseList = ofList;
	      view.Tag = item.Name_EN_DE;
	      _NavigateToView (view);
	    } else {
	      this.NavigateToViewFor (obj);
	    }
    }
     
    public void NavigateToHomeView () {
      StartupViewer view = new StartupViewer();
	    view.Tag = TranslationManager.Translate("ViewManagerHomeViewTag");
      _NavigateToView(view);
    }

    public void NavigateToSearchItemView () {
	    SearchItemViewer view = new SearchItemViewer();
      view.Tag = string.Format(TranslationManager.Translate("ViewManagerSearchViewTag"), view.tbSearchString.Text);
      _NavigateToView(view);
    }
     
    /// <summary>
    /// Example: history A,B,C with the pointer at B (1). Navigating to D removes C, appends D and
    /// sets the pointer to 2. With 20 entries, index 0 is removed first, so the count stays at 20.
    /// </summary>
    private void _NavigateToView(UserControl view) {
      if (view == null) {
        return;
      }

      // remove future navigation entries
      while (_historyPointer < _history.Count - 1)
        _history.RemoveAt(_history.Count - 1);

      // test for maximum number in history
      if (_history.Count >= MAX_NOF_ENTRIES)
        _history.RemoveAt(0);

      // append new view
      _history.Add(view);
      _historyPointer = _history.Count-1;

      _UpdateNavigationProperties();

      RequestActivateViewer (view);
    }

	  /// <summary>
	  /// At the first entry the pointer stays put, yet the same viewer is activated again; with an
	  /// empty history the viewer is null.
	  /// </summary>
	  public void NavigatePrev () {
      if (_historyPointer > 0)
	      _historyPointer--;

	    UserControl view;
	    if (_historyPointer >= 0)
	       view = _history[_historyPointer];
      else
         view = null;

      _UpdateNavigationProperties();

      RequestActivateViewer (view);
	  }

    /// <summary>
    /// At the last entry the pointer does not move, and the current viewer is reactivated.
    /// </summary>
    public void NavigateNext () {
      if (_historyPointer < _history.Count-1)
	      _historyPointer++;
	    
	    UserControl view;
	    if (_historyPointer >= 0)
	      view = _history[_historyPointer];
      else
         view = null;

      _UpdateNavigationProperties();
  
      RequestActivateViewer (view);
    }
  }
}
