using System;

using System.Windows;

using GalreLia.Utilities;

namespace GalreLia.UILayer.Base.LanguageSupport
{
	/// <summary>
	/// Relays TranslationManager.LanguageChanged to listeners through weak references, so a
	/// subscriber does not keep its listener alive.
	/// </summary>
	public class LanguageChangedEventManager : WeakEventManager
	{
		#region *** Static methods

		public static void AddListener(TranslationManager source, IWeakEventListener listener) {
			CurrentManager.ProtectedAddListener(source, listener);
		}

		public static void RemoveListener(TranslationManager source, IWeakEventListener listener) {
			CurrentManager.ProtectedRemoveListener(source, listener);
		}

		#endregion

		// This method is called when the LanguageChanged event occurs on one of the
		// TranslationManager instances for which this manager is listening.
		// This will relay the event to the listeners using DeliverEvent.
		private void OnLanguageChanged(object sender, EventArgs e) {
			DeliverEvent(sender, e);
		}

		protected override void StartListening(object source) {
			TranslationManager trManager = (TranslationManager)source;
			// StartListening and StopListening are invoked by WeakEventManager when the first
			// listener is added and the last one removed for a source.
			trManager.LanguageChanged += new EventHandler(OnLanguageChanged);
		}

		protected override void StopListening(object source) {
			TranslationManager trManager = (TranslationManager)source;
			trManager.LanguageChanged -= new EventHandler(OnLanguageChanged);
		}

		/// <summary>
		/// One manager per type is stored through GetCurrentManager/SetCurrentManager; it is
		/// created lazily on first access.
		/// </summary>
		static LanguageChangedEventManager CurrentManager {
			get {
				Type managertype = typeof(LanguageChangedEventManager);

				LanguageChangedEventManager manager = (LanguageChangedEventManager)GetCurrentManager(managertype);

				// at first use, create and register a new manager
				if(manager == null) {
					manager = new LanguageChangedEventManager();
					SetCurrentManager(managertype, manager);
				}

				return manager;
			}
		}
	}
}
