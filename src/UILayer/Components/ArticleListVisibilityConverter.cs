using System;
using System.Windows;
using System.Windows.Data;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.Components {
    /// <summary>
    /// This value converter sets the visibility of View-Controls according to the type of 
    /// the Article. (For example: Set the visibility of the category text field 
    /// only for ItemArticles instances.)
    /// </summary>
    [ValueConversion(typeof(object), typeof(int))]
    public class ArticleListVisibilityConverter : DependencyObject, IValueConverter {
        /// <summary>
        /// Condition value: visible only for composite articles.
        /// </summary>
        public const int VISIBLE_FOR_COMPOSITE = 0;

        /// <summary>
        /// Condition value: visible only for item articles.
        /// </summary>
        public const int VISIBLE_FOR_ITEM = 1;

        /// <summary>
        /// Defaults to 1, VISIBLE_FOR_ITEM, so a converter declared without a condition shows
        /// controls for item articles only.
        /// </summary>
        public static readonly DependencyProperty VisibilityConditionProperty =
            DependencyProperty.Register(
                "VisibilityCondition",
                typeof(int),
                typeof(ArticleListVisibilityConverter),
                new UIPropertyMetadata(VISIBLE_FOR_ITEM, _VisibilityConditionChangedCallback)
                );

        public int VisibilityCondition {
            get {
                return (int)GetValue(VisibilityConditionProperty);
            }
            set {
                SetValue(VisibilityConditionProperty, value);
            }
        }


        #region IValueConverter implementation


        /// <summary>
        /// Converts an article instance into a visilbity value.
        /// The converter enables the filtering/display of some Controls
        /// depending on the article instance.
        /// </summary>
        /// <param name="value">Current value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Additional parameter.</param>
        /// <param name="culture">Culture informations.</param>
        /// <returns>Returns either Visible or Collapsed.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Markers are unwrapped so a list entry wrapping an article is judged by the article
            // it carries.
            object realInstance = (value is ArticleMarker) ? ((ArticleMarker)value).Article : value;
            switch (this.VisibilityCondition) {
                case VISIBLE_FOR_COMPOSITE:
                    return (realInstance is CompositeArticle) ? Visibility.Visible : Visibility.Collapsed;
                case VISIBLE_FOR_ITEM:
                    return (realInstance is ItemArticle) ? Visibility.Visible : Visibility.Collapsed;
                default:
                    // Any condition other than the two constants leaves the control visible for
                    // every value, null included.
                    return Visibility.Visible;
            }
        }


        /// <summary>
        /// Converts the visilbity into an article instance. Not implemented.
        /// </summary>
        /// <param name="value">Current value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Additional parameter.</param>
        /// <param name="culture">Culture informations.</param>
        /// <returns>Returns null.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
                
            // do not convert back
            return null;
        }
        #endregion IValueConverter implementation


        /// <summary>
        /// The condition is read on each Convert call, so a change has no effect until the binding
        /// converts again.
        /// </summary>
        private static void _VisibilityConditionChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
            // empty
        }
    }
}
