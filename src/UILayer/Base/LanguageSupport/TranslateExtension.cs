/*
 * XAML markup extension that turns a key into a binding to the Value of a new TranslationData, so
 * the target shows the translated text and refreshes when that object reports a language change.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace GalreLia.UILayer.Base.LanguageSupport {
    public class TranslateExtension : MarkupExtension {
        private string _key;
        /// <summary>
        /// For the {lng:Translate Key=...} form, which sets Key after construction.
        /// </summary>
        public TranslateExtension() {
        }
        public TranslateExtension( string key ) {
            _key = key;
        }

        /// <summary>
        /// Lets XAML writers map Key back to the constructor's key parameter.
        /// </summary>
        [ConstructorArgument( "key" )]
        public string Key {
            get {
                return _key;
            }
            set {
                _key = value;
            }
        }

        public override object ProvideValue( IServiceProvider serviceProvider ) {
            Binding valueBinding = new Binding( "Value" );
            valueBinding.Source = new TranslationData( _key );
            return valueBinding.ProvideValue( serviceProvider );
        }
    }
}
