/*
 * Supplies the translation of one key through the Value property and raises PropertyChanged for
 * Value whenever LanguageChangedEventManager signals a change on TranslationManager.Instance. The
 * weak event registration in the constructor lets the manager deliver events without keeping this
 * object alive.
 */
using System;
using System.Windows;

namespace GalreLia.UILayer.Base.LanguageSupport {
    using GalreLia.Utilities;

    public class TranslationData : Subject, IWeakEventListener {
        private string _key;
        public TranslationData( string key ) {
            _key = key;
            LanguageChangedEventManager.AddListener( TranslationManager.Instance, this );
        }
        ~TranslationData() {
            Dispose( false );
        }
        protected virtual void Dispose( bool disposing ) {
            // Only an explicit Dispose removes the listener; the finalizer path skips that step.
            if( disposing ) {
                LanguageChangedEventManager.RemoveListener( TranslationManager.Instance, this );
            }
        }
        public void Dispose() {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
        public object Value {
            get {
                // The text is translated on every read, so a read after a language change returns
                // the new text.
                return TranslationManager.Instance.TranslateObject( _key );
            }
        }
        public bool ReceiveWeakEvent( Type managerType, object sender, EventArgs e ) {
            if( managerType == typeof( LanguageChangedEventManager ) ) {
                OnLanguageChanged( sender, e );
                return true;
            }
            return false;
        }
        private void OnLanguageChanged( object sender, EventArgs e ) {
            _PropertyChanged( "Value" );
        }
    }
}
