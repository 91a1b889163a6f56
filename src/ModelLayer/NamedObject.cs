/*
 * Adds English and German names and descriptions to BaseObject, plus display properties that pick
 * one language. A non-empty item-language setting decides that choice; otherwise the translation
 * manager's current language does. Each raw setter raises its own original notification and a
 * derived one for the matching mixed property so bindings refresh. ToString and NameComparer both
 * use Name_EN_DE, so display text and sorting follow the chosen language, while NameContainsString
 * searches both names.
 */
using GalreLia.Utilities;

namespace GalreLia.ModelLayer {
    public class NamedObject : BaseObject {
        private string _name, _nameGerman, _desc, _descGerman;

        public NamedObject( long id, string name ) : base( id ) {
            // The base constructor already set Id, so this raises a second Id notification.
            // NameGerman starts empty, so Name_EN_DE shows Name + " (EN)" in German mode until a
            // German name is set.
            Id = id;
            Name = name;
            NameGerman = "";
        }

        public string Name {
            get => _name;
            set {
                _name = value;

                //send update to original onject
                _OriginalPropertyChanged( "Name" );

                //rest the mixed Property
                _DerivedPropertyChanged( "Name_EN_DE" );
            }
        }

        public string NameGerman {
            get => _nameGerman;
            set {
                _nameGerman = value;

                //send update to original onject
                _OriginalPropertyChanged( "NameGerman" );

                //rest the mixed Property
                _DerivedPropertyChanged( "Name_EN_DE" );
            }
        }

        public string Description
        {
            get => _desc;
            set
            {
                _desc = value;

                // Pairs with DescriptionGerman below: both raise a derived change for
                // Description_EN_DE.
                _OriginalPropertyChanged("Description");

                //rest the mixed Property
                _DerivedPropertyChanged("Description_EN_DE");
            }
        }

        public string DescriptionGerman
        {
            get => _descGerman;
            set
            {
                _descGerman = value;

                //send update to original onject
                _OriginalPropertyChanged("DescriptionGerman");

                //rest the mixed Property
                _DerivedPropertyChanged("Description_EN_DE");
            }
        }

        //used to select correct description
        public string Description_EN_DE {
            get
            {
                if (_IsGerman())
                {
                    // German mode with no German text falls back to English with a marker, e.g.
                    // Description "Sofa" gives "Sofa (EN)".
                    if (DescriptionGerman.Length == 0)
                        return Description + " (EN)";
                    else
                        return DescriptionGerman;
                }
                return Description;
            }
        }

        //used to select correct name
        public string Name_EN_DE {
            get
            {
                if( _IsGerman() )
                {
                    if( NameGerman.Length == 0)
                        return Name + " (EN)";
                    else
                        return NameGerman;
                }
                return Name;
            }
        }

        public override string ToString() {
            return Name_EN_DE;
        }

        private bool _IsGerman() {
            bool isGerman = false;
            // A non-empty setting wins, and only the exact value "DE" means German. When it is
            // null or empty, the UI language decides through its three-letter code "deu".
            string setting = Properties.Settings.Default.ELLATORItemLanguage;
            if ( setting != null && setting.Length > 0 ) {
                isGerman = Properties.Settings.Default.ELLATORItemLanguage == "DE";
            } else {
                isGerman = TranslationManager.Instance.IsCurrentLanguage( "deu" );
            }
            return isGerman;
        }

        public bool NameContainsString( string astring ) {
            // Culture-aware, case-insensitive substring search; a match in either the English or
            // the German name returns true.
            if( _name.IndexOf( astring, 0, System.StringComparison.CurrentCultureIgnoreCase ) != -1 )
                return true;
            if( _nameGerman.IndexOf( astring, 0, System.StringComparison.CurrentCultureIgnoreCase ) != -1 )
                return true;
            return false;
        }


        //**** Comparers ****
        public static NameEnDeComparer NameComparer = new NameEnDeComparer();
        /// <summary>
        /// Uses string CompareTo on the displayed names, so the sort order changes when the
        /// language choice changes.
        /// </summary>
        public class NameEnDeComparer : System.Collections.Generic.IComparer<NamedObject> {
            public int Compare( NamedObject x, NamedObject y ) {
                return x.Name_EN_DE.CompareTo( y.Name_EN_DE );
            }
        }
    }
}
