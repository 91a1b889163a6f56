/*
 * Runs a command in two phases: OnPrepare on the caller's thread, then OnBackgroundRun on a new
 * thread started by DoExecute. The working flags report progress while it runs. CallbackStateAsync
 * goes through the delegate the constructor subscribes and calls _PropertyChanged directly on
 * whichever thread called it. RequestStop only sets a flag, which the subclass must poll through
 * IsStopRequested.
 */
using System.Threading;
using System.Windows;

namespace GalreLia.Utilities
{
    /// <summary>
    /// Abstract base class for executing a command object on a background thread.
    /// </summary>
    public abstract class BackgroundCommand : Subject
    {
        private delegate void NotifyStateCallback(string property);

        private Thread _executeThread;
        private NotifyStateCallback _stateCallback;
        private volatile bool _isWorking;
        private volatile bool _stopRequested;

        //Worker methods:
        protected abstract void OnPrepare();
        protected abstract void OnBackgroundRun();

        protected void CallbackStateAsync(string property)
        {
            if (_stateCallback != null)
            {
                _stateCallback(property);
            }
        }

        private void _CallbackState(string property)
        {
            _PropertyChanged(property);
        }

        public bool IsNotWorking
        {
            get
            {
                return !_isWorking;
            }
            private set
            {
                _isWorking = !value;
                CallbackStateAsync("IsWorking");
                CallbackStateAsync("IsNotWorking");
            }
        }

        public bool IsWorking 
        {
            get
            {
                return _isWorking;
            }
            protected set
            {
                _isWorking = value;
                CallbackStateAsync("IsWorking");
                CallbackStateAsync("IsNotWorking");
            }
        }

        public bool IsStopRequested
        {
            get {return _stopRequested;}
            private set
            {
                _stopRequested = value;
            }
        }

        public void RequestStop()
        {
            IsStopRequested = true;
        }

        public BackgroundCommand()
        {
            _stateCallback += _CallbackState;
        }

        /// <summary>
        /// Refuses to start, returning false, while a previous run's thread is alive. Otherwise it
        /// clears any old stop request, runs OnPrepare synchronously, then starts the worker and
        /// returns true without waiting for it.
        /// </summary>
        protected bool DoExecute()
        {
            if (_executeThread != null && _executeThread.IsAlive)
                return false;
            _stopRequested = false;
            _executeThread = null;

            OnPrepare();
            _executeThread = new Thread(_BackgroundRun);
            _executeThread.Start();

            return true;
        }

        /// <summary>
        /// Marks the command as working before OnBackgroundRun and as not working after it, each
        /// change notifying both IsWorking and IsNotWorking. It then clears the stop flag so a
        /// request does not carry into the next run.
        /// </summary>
        private void _BackgroundRun()
        {
            IsNotWorking = false;

            OnBackgroundRun();

            IsNotWorking = true;
            _stopRequested = false;
        }
    }
}
