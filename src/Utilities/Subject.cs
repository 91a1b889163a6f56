/*
 * Base class for INotifyPropertyChanged; subclasses call _PropertyChanged with a property name,
 * and the null check skips raising the event when nothing is subscribed.
 */
using System.Windows.Threading;
using System.ComponentModel;

namespace GalreLia.Utilities {
    public class Subject : INotifyPropertyChanged {
        public Subject() {
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void _PropertyChanged( string name ) {
            if( PropertyChanged != null ) {
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );
            }
        }
    }
}
