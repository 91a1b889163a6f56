/*
 * IconBase is a user control that scales itself through one layout transform and shows only some
 * of its registered elements, chosen by the Active and Type dependency properties. Subclasses
 * register elements per type as active or inactive paths. Each change to Active or Type runs
 * _UpdateDisplay, which hides every registered element except those registered for the current
 * Type whose set matches Active. BackForwardIcon registers its four paths for "Forward" and
 * "Back", then sets Type, which runs that update.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GalreLia.UILayer.Style
{
	/// <summary>
	/// Interaction logic for BackForwardIcon.xaml
	/// </summary>
	
	public class IconBase : UserControl
	{
		/// <summary>
		/// Created once and then changed in place, so later Scale changes reuse the same
		/// LayoutTransform.
		/// </summary>
		private ScaleTransform _transform;
		private float _scale = 1.0f;

		public IconBase()
		{
			_UpdateScale();
		}

		public float Scale {
			get {
				return _scale;
			}
			set {
				_scale = value;
				_UpdateScale();
			}
		}
		
		private void _UpdateScale()
		{
			if (_transform == null) {
				_transform = new ScaleTransform(_scale, _scale);
				LayoutTransform = _transform;
			} else {
				_transform.ScaleX = _scale;
				_transform.ScaleY = _scale;
			}
		}
		
		/// <summary>
		/// Defaults to true; a change calls _UpdateDisplay, so the visible elements switch between
		/// the active and inactive sets.
		/// </summary>
		public static readonly DependencyProperty ActiveProperty = DependencyProperty.Register("Active", typeof(bool), typeof(IconBase), new UIPropertyMetadata(true, _ActiveChangedCallback));
		
		private static void _ActiveChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			IconBase ib = (IconBase)obj;
			
			ib._UpdateDisplay();
		}
		
		public bool Active {
			get { return (bool)GetValue(ActiveProperty); }
			set { SetValue(ActiveProperty, value); }
		}

		// Bind a type dependency property
		public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(string), typeof(IconBase), new UIPropertyMetadata("", _TypeChangedCallback));
		
		private static void _TypeChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			IconBase ib = (IconBase)obj;
			
			ib._UpdateDisplay();			
		}

		public string Type {
			get { return (string)GetValue(TypeProperty); }
			set { SetValue(TypeProperty, value); }
		}
		
		// Common interplay path

		private Dictionary<string, List<UIElement>> _activePaths = new Dictionary<string, List<UIElement>>();
		private Dictionary<string, List<UIElement>> _inactivePaths = new Dictionary<string, List<UIElement>>();
		
		protected void RegisterActivePath(UIElement path, string forType)
		{
			_Register(_activePaths, path, forType);
		}
		protected void RegisterInactivePath(UIElement path, string forType)
		{
			_Register(_inactivePaths, path, forType);
		}
		
		private void _Register(Dictionary<string, List<UIElement>> dict, UIElement el, string type)
		{
			// Several elements may share one type, and registering the same element twice adds it
			// twice.
			if (!dict.ContainsKey(type)) {
				dict.Add(type, new List<UIElement>());
			}
			dict[type].Add(el);
		}

		/// <summary>
		/// An element is Visible only when its key equals Type and its set matches Active; e.g.
		/// Active false with Type "Back" shows only elements registered inactive for "Back". Hidden
		/// keeps their layout space.
		/// </summary>
		protected void _UpdateDisplay()
		{

			foreach (var el in _activePaths)
			{
				foreach (var pa in el.Value)
					pa.Visibility = (Active && (Type == el.Key)) ? Visibility.Visible : Visibility.Hidden;
			}
			
			foreach (var el in _inactivePaths)
			{
				foreach (var pa in el.Value)
					pa.Visibility = (!Active && (Type == el.Key)) ? Visibility.Visible : Visibility.Hidden;
			}
			
			OnUpdateDisplay();
		}
		
		protected virtual void OnUpdateDisplay()
		{
			
		}
	}

	public partial class BackForwardIcon : IconBase
	{
		public BackForwardIcon()
		{
			this.InitializeComponent();

			RegisterActivePath(pForwardActive, "Forward");
			RegisterActivePath(pBackActive, "Back");
			RegisterInactivePath(pBackInactive, "Back");
			RegisterInactivePath(pForwardInactive, "Forward");

			// This differs from the default empty string, so the change callback runs and, with
			// Active still true, only pForwardActive is shown.
			Type = "Forward";
		}
	}
}
