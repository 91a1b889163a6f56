/*
 * Shows a list of StoreCounter entries that can be scaled as a whole. Assigning Data points
 * lvRatings at the new collection through the change callback. Scale is applied as a
 * LayoutTransform, so the scaled size also takes part in layout.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using GalreLia.ModelLayer.Statistics;

namespace GalreLia.UILayer.Base {
    /// <summary>
    /// Interaction logic for RatingAverageControl.xaml
    /// </summary>
    public partial class RatingAverageControl:UserControl {

        public static readonly DependencyProperty DataProperty=
          DependencyProperty.Register("Data",typeof(ObservableCollection<StoreCounter>),typeof(RatingAverageControl),
                                      new UIPropertyMetadata(new ObservableCollection<StoreCounter>(),_DataChangedCallback));

        private float _scale=1.0f;
        private ScaleTransform _transform;

        public RatingAverageControl() {
            InitializeComponent();
        }


        /// <summary>
        /// Only a change of Data calls this, so until Data is set the list has no ItemsSource.
        /// </summary>
        private static void _DataChangedCallback(DependencyObject obj,DependencyPropertyChangedEventArgs args) {
            RatingAverageControl control=(RatingAverageControl) obj;
            control.lvRatings.ItemsSource=control.Data;
        }


        public ObservableCollection<StoreCounter> Data {
            get {
                return (ObservableCollection<StoreCounter>) GetValue(DataProperty);
            }
            set {
                SetValue(DataProperty,value);
            }
        }

        public float Scale {
            get {
                return _scale;
            }
            set {
                _scale=value;
                _UpdateScale();
            }
        }

        /// <summary>
        /// The transform is created on the first Scale assignment, and later assignments reuse it
        /// by changing its factors. Until Scale is set, no transform exists. Scale 0.5 halves both
        /// width and height.
        /// </summary>
        private void _UpdateScale() {
            if (_transform==null) {
                _transform=new ScaleTransform(_scale,_scale);
                LayoutTransform=_transform;
            } else {
                _transform.ScaleX=_scale;
                _transform.ScaleY=_scale;
            }
        }

    }
}
