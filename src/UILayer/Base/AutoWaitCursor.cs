/*
 * Shows the wait cursor for as long as the object lives and is meant for a using block; Dispose
 * restores the override cursor saved at construction, so nested instances unwind in order.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace GalreLia.UILayer.Base {
    public class AutoWaitCursor : IDisposable {
        private Cursor _previousCursor;

        public AutoWaitCursor() {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        #region IDisposable Members
        public void Dispose() {
            Mouse.OverrideCursor = _previousCursor;
        }
        #endregion
    }
}
