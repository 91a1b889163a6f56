using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls;


using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;

namespace GalreLia.UILayer.Components
{
    /// <summary>
    /// Navigation between views.
    /// Instead of directly manipulating the displayed views,
    /// the views call the view manager with the object to show
    /// and the view manager navigates to the requested view.
    /// </summary>    
    public interface IViewManager
    {
        void NavigateToViewFor(SetArticle set);
        void NavigateToViewFor(ItemArticle item);
        void NavigateToViewFor(ArticleMarker marker);
        void NavigateToViewFor(CompilationArticle comp);
        void NavigateToViewFor(OntologyItem onti);
        void NavigateToViewFor(ObservableCollection<SetArticle> list);
        void NavigateToViewFor(ObservableCollection<CompilationArticle> list);
        /// <summary>
        /// The general overload used when only a BaseObject is known.
        /// </summary>
        void NavigateToViewFor(BaseObject obj);
        /// <summary>
        /// Navigates to the marker within the given list.
        /// </summary>
        void NavigateToViewFor(BaseObject marker, IEnumerable ofList);
        void NavigateToHomeView();
        void NavigateToSearchItemView();
        /// <summary>
        /// NavigatePrev and NavigateNext move through the navigation history, which ResetNavigation
        /// clears.
        /// </summary>
        void NavigatePrev();
        void NavigateNext();
        void ResetNavigation();
        void RequestActivateViewer(UserControl control);
    }
}
