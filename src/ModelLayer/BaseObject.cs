/*
 * Base class for model objects that provides an id, change notification, dirty tracking and
 * optional per-user override values kept as strings. Changes to core data go through
 * _OriginalPropertyChanged, which raises PropertyChanged and then forwards to the static
 * NotificationMediator and DirtyMediator when they are set. Changes to derived values only raise
 * PropertyChanged. SetDirty and ClearDirty drive the Dirty flag, and marking any instance dirty
 * also sets the process-wide SomethingIsDirty flag. The MarkChanged, OwnChanged, RatingChanged and
 * OtherChanged entry points do nothing in this class beyond calling virtual hooks that subclasses
 * override.
 */
using System.ComponentModel;

namespace GalreLia.ModelLayer {
    public class BaseObject : INotifyPropertyChanged, INotificationMediatorChannels {
        /// <summary>
        /// One counter shared by all instances.
        /// </summary>
        private static long _nextId = 0;

        /// <summary>
        /// Static and shared by every instance; while it is null, changes reach only
        /// PropertyChanged subscribers and the DirtyMediator.
        /// </summary>
        public static INotificationMediator NotificationMediator = null;

        public static IDirtyMediator DirtyMediator = null;
        /// <summary>
        /// Post-increment returns the current value and then advances it, so successive calls give
        /// 0, 1, 2 and so on.
        /// </summary>
        public static long GetNextId() {
            return _nextId++;
        }
        /// <summary>
        /// One flag for the whole process; it is set whenever any object becomes dirty and goes
        /// back to false only by direct assignment.
        /// </summary>
        private static bool _somethingIsDirty = false;
        public static bool SomethingIsDirty {
            get { return _somethingIsDirty; }
            set { _somethingIsDirty = value; }
        }
        private long _id = 0;

        public BaseObject( long id ) {
            // Assigning through the property already raises the Id notification during
            // construction, so static mediators that are set will see it.
            Id = id;
        }

        public long Id {
            get {
                return _id;
            }
            set {
                _id = value;
                _OriginalPropertyChanged( "Id" );
            }
        }

        private bool _dirty = false;
        public bool Dirty {
            get { return _dirty; }
            // Private setter, so only SetDirty and ClearDirty change it; setting false leaves
            // SomethingIsDirty as it is.
            private set {
                _dirty = value;
                if( value ) {
                    SomethingIsDirty = true;
                }
                // Reported as a derived change, so a change of Dirty never reaches the
                // DirtyMediator itself.
                _DerivedPropertyChanged( "Dirty" );
            }
        }

        /// <summary>
        /// Additional PropertyChanged event to call, if PropertyChanged is called.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Call when the core object's property has changed that aren'T
        /// a derived property.
        /// </summary>
        /// <param name="name">The name of the property that has changed.</param>
        protected void _OriginalPropertyChanged( string name ) {
            // Order of delivery: local subscribers first, then NotificationMediator, then
            // DirtyMediator.
            if( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );

            if( NotificationMediator != null ) {
                NotificationMediator.MediatePropertyChanged( this, name );
            }

            if( DirtyMediator != null ) {
                DirtyMediator.MediatePropertyDirty( this, name );
            }
        }

        /// <summary>
        /// Call when some derived property of the core object has changed.
        /// That's what the INotifyPropertyChanged interface was actually
        /// meant to achieve...
        /// </summary>
        /// <param name="name">The name of the property that has changed.</param>
        protected void _DerivedPropertyChanged( string name ) {
            if( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );
        }

        public bool MarkChanged( BaseObject subject ) {
            // Always returns true; any real work happens in a subclass override of the hook.
            OnMarkChanged( subject );
            return true;
        }

        protected virtual void OnMarkChanged( BaseObject subject ) {
        }

        public bool OwnChanged( BaseObject subject ) {
            OnOwnChanged( subject );
            return true;
        }

        protected virtual void OnOwnChanged( BaseObject subject ) {
        }

        public bool RatingChanged( BaseObject subject ) {
            OnRatingChanged( subject );
            return true;
        }

        protected virtual void OnRatingChanged( BaseObject subject ) {
        }

        public bool OtherChanged( BaseObject subject, string property ) {
            OnOtherChanged( subject, property );
            return true;
        }

        protected virtual void OnOtherChanged( BaseObject subject, string property ) {
        }

        public void ClearDirty() {
            // Dirty is cleared before the hook runs so the hook sees the new state; the subject
            // passed is null.
            Dirty = false;
            OnDirtyChanged( null );
        }

        public void SetDirty( BaseObject subject ) {
            // subject may be null, as the memento helpers pass.
            Dirty = true;
            OnDirtyChanged( subject );
        }

        protected virtual void OnDirtyChanged( BaseObject subject ) {
        }

        UserMemento _memento = null;
        public UserMemento UserMemento {
            get { return _memento; }
            set { _memento = value; }
        }

        protected bool _HasMementoValue( string prop ) {
            // False both when no memento exists yet and when it lacks the property.
            return _memento != null && _memento.HasProperty( prop );
        }

        protected void _CreateMementoValue( string prop, string value ) {
            // Creates the memento on first use; every call marks this object dirty.
            if( _memento == null )
                _memento = new UserMemento();
            _memento.SetProperty( prop, value );
            SetDirty( null );
        }

        protected void _SetMementoValue( string prop, string value, ref string property ) {
            // Only an entry already present in the memento is overwritten, and that path marks the
            // object dirty; otherwise the caller's backing field gets the value with no dirty
            // flag. Example: with "Note" in the memento, _SetMementoValue("Note", "x", ref _note)
            // leaves _note unchanged.
            if( _HasMementoValue( prop ) ) {
                _memento.SetProperty( prop, value );
                SetDirty( null );
                return;
            }
            else {
                property = value;
            }
        }

        protected string _GetMementoValue( string prop, string defaultValue ) {
            if( ! _HasMementoValue( prop ) )
                return defaultValue;
            return _memento.GetProperty( prop );
        }

        protected void _RemoveMementoValue( string prop ) {
            // Expects _memento to exist already, for example after _CreateMementoValue.
            _memento.RemoveProperty( prop );
        }
    }
}
