/*
 * Holds the article and the tags that the tag list binds to. Each setter stores its value and
 * calls Subject's _PropertyChanged with the property name so that bound views refresh.
 */
using System.Collections.Generic;
using System.Windows;
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;
using GalreLia.Utilities;

namespace GalreLia.UILayer.Components
{
    class TagListViewModel : Subject
    {
        private Article _current = null;
        private IEnumerable<OntologyItem> _selectedTags = null;

        public Article Current
        {
            get
            {
                return _current;
            }
            set
            {
                _current = value;
                // The notification fires even when the same article is set again.
                _PropertyChanged("Current");
            }
        }

        public IEnumerable<OntologyItem> SelectedTags
        {
            get
            {
                return _selectedTags;
            }
            set
            {
                _selectedTags = value;
                // Setting null also notifies, so a view can clear its list.
                _PropertyChanged("SelectedTags");
            }
        }
    }
}
