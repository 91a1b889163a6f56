/*
 * Holds the item-specific details of an article: price, minimum game version, five nullable flags,
 * a category and a list of dependants. Each setter stores its value and then raises
 * _OriginalPropertyChanged with the property's name. Setting Category also raises
 * _DerivedPropertyChanged for CategoryName, because that value is computed from Category. setMore
 * fills every field at once through these setters, so each one still raises its notification.
 */
using System;
using System.Windows;
using GalreLia.Properties;
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Ontology;

namespace GalreLia.ModelLayer.Articles
{
    public class ItemArticle : Article
    {
        private float? _gamePrice;
        private string _minGameVersion;
        /// <summary>
        /// Each flag is tri-state, where null means no value was given; isNotStandAlone reads null
        /// as false.
        /// </summary>
        private bool? _notStandAlone, _notRecolorable, _notShiftable, _setOnly, _single;

        private CategoryOntology _category;

        /// <summary>
        /// Created once and exposed only through a getter, so callers change the contents and the
        /// reference is never replaced.
        /// </summary>
        private ObservableCollection<Dependant> _dependants = new ObservableCollection<Dependant>();

        public ItemArticle (long id, string name) : base (id, name) {
        }
        
        /// <summary>
        /// Assigns through the properties rather than the fields, so every change notification
        /// fires; ReleaseDate is not declared in this class and goes to the inherited member.
        /// </summary>
        public void setMore (bool? notstandalone, bool? notRecolorable, bool? notShiftable, bool? setOnly, bool? single,
                                string releaseDate, string minGameVer, float? gamePrice) {
            NotStandAlone = notstandalone;
            NotRecolorable = notRecolorable;
            NotShiftable = notShiftable;
            Single = single;
            SetOnly = setOnly;
            ReleaseDate = releaseDate;
            MinGameVersion = minGameVer;
            GamePrice = gamePrice;
        }

        /// <summary>
        /// Null stands for no price given, not for zero.
        /// </summary>
        public float? GamePrice { 
            get { return _gamePrice; }
            set { 
                _gamePrice = value;
                _OriginalPropertyChanged ("GamePrice");
            } 
        }

        public string MinGameVersion{ 
            get { return _minGameVersion; }
            set { 
                _minGameVersion = value;
                _OriginalPropertyChanged ("MinGameVersion");
            } 
        }

        public bool? NotStandAlone { 
            get { return _notStandAlone; }
            set { 
                _notStandAlone = value;
                _OriginalPropertyChanged ("NotStandAlone");
            } 
        }

        /// <summary>
        /// Collapses the tri-state flag to a plain bool, so null and false both give false.
        /// </summary>
        public bool isNotStandAlone () {
            if (NotStandAlone != null) {
                return(bool)NotStandAlone;
            } else
                return false;
        }

        public bool? NotRecolorable { 
            get { return _notRecolorable; }
            set { 
                _notRecolorable = value;
                _OriginalPropertyChanged ("NotRecolorable");
            } 
        }

        public bool? NotShiftable { 
            get { return _notShiftable; }
            set { 
                _notShiftable = value;
                _OriginalPropertyChanged ("NotShiftable");
            } 
        }

        public bool? SetOnly { 
            get { return _setOnly; }
            set { 
                _setOnly = value;
                _OriginalPropertyChanged ("SetOnly");
            } 
        }

        public bool? Single { 
            get { return _single; }
            set { 
                _single = value;
                _OriginalPropertyChanged ("Single");
            } 
        }

        /// <summary>
        /// Besides itself, the setter notifies CategoryName, whose getter depends on this field;
        /// without that, bindings to CategoryName would keep showing the old name.
        /// </summary>
        public CategoryOntology Category {
            get { return _category; }
            set {
                _category = value;
                _OriginalPropertyChanged ("Category");
                _DerivedPropertyChanged ("CategoryName");
            }
        }

        /// <summary>
        /// Returns an empty string when no category is set, so bindings never receive null.
        /// </summary>
        public string CategoryName {
            get {
                if (Category == null)
                    return "";
                else
                    return Category.Name_EN_DE;
            }
        }

        public ObservableCollection<Dependant> Dependants {
            get { return _dependants; }
        }
  }
}
