/*
 * Title control whose Tag holds the selected ontology item's Name_EN_DE, or a translated prompt
 * when no item is set; the constructor runs the update once, so the prompt shows before any item
 * is assigned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GalreLia.UILayer.Components {
    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Inventory;
    using GalreLia.ModelLayer.Ontology;
    using GalreLia.UILayer.Base;
    using GalreLia.Utilities;

    /// <summary>
    /// Interaction logic for OntologyItemTitelComponent.xaml
    /// </summary>
    public partial class OntologyItemTitelComponent : UserControl {
        private OntologyItem _ontologyItem;

        public OntologyItemTitelComponent() {
            InitializeComponent();
            // The control is its own DataContext, so its XAML bindings resolve against its own
            // properties.
            DataContext = this;
            _UpdateOntologyItem();
        }
        public OntologyItem Ontology {
            get {
                return _ontologyItem;
            }
            set {
                _ontologyItem = value;
                _UpdateOntologyItem();
            }
        }

        private void _UpdateOntologyItem() {
            Tag = _ontologyItem != null ? _ontologyItem.Name_EN_DE : TranslationManager.Translate("OITCSelectOntologyInfo");
        }
    }
}
