/*
 * Code-behind for a control that shows an article's inventory data. Setting Inventory makes the
 * record the DataContext of the control and of rcRating and ocOwnIt. Setting Item makes the
 * article the DataContext of tbPrice only.
 */
namespace GalreLia.UILayer.Components {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    using GalreLia.ModelLayer.Articles;
    using GalreLia.UILayer.Base;
    using GalreLia.ModelLayer.Inventory;

    /// <summary>
    /// Interaction logic for ArticleInventoryComponent.xaml
    /// </summary>
    public partial class ArticleInventoryComponent : UserControl {
        private Article _article;
        private InventoryRecord _inventory;

        public ArticleInventoryComponent() {
            InitializeComponent();
        }

        public Article Item {
            get {
                return _article;
            }
            set {
                _article = value;
                // Because tbPrice has its own DataContext, it does not inherit the inventory
                // record from the control.
                tbPrice.DataContext = _article;
            }
        }
        public InventoryRecord Inventory {
            get {
                return _inventory;
            }
            set {
                _inventory = value;
                this.DataContext = _inventory;
                rcRating.DataContext = _inventory;
                ocOwnIt.DataContext = _inventory;
            }
        }
    }
}
