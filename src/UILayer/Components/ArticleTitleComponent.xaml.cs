/*
 * User control whose code-behind does nothing but load its XAML layout through InitializeComponent
 * in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.Components {
    /// <summary>
    /// Interaction logic for ArticleTitleComponent.xaml
    /// </summary>
    public partial class ArticleTitleComponent:UserControl {
        public ArticleTitleComponent() {
            InitializeComponent();
        }
    }
}
