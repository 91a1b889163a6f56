/*
 * Adds a nullable Buyable flag to an ontology item; null means unset, and each assignment reports
 * "Buyable" through the inherited _OriginalPropertyChanged.
 */
namespace GalreLia.ModelLayer.Ontology
{
    public class CategoryOntology : OntologyItem
    {
        #region Properties

        private bool? _buyable = null;

        public bool? Buyable
        {
            get { return _buyable; }
            set
            {
                _buyable = value;
                _OriginalPropertyChanged("Buyable");
            }
        }
        #endregion

        #region Constructor
        public CategoryOntology(long id, string name)
            : base(id, name)
        {
        }
        #endregion
    }
}
