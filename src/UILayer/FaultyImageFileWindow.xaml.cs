/*
 * Window that runs an image-file check over all items, sets and compilations of the store when it
 * is built, then lists the articles the check returns. Selected rows can be copied to the
 * clipboard through the Copy command bound on the list or through a button. The HasSelectedItems
 * dependency property is kept current by the selection handler and decides whether the Copy
 * command is enabled.
 */
namespace GalreLia.UILayer
{
    using System.Collections.ObjectModel;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using GalreLia.ModelLayer;
    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Commands;
    using GalreLia.ModelLayer.Sims3Store;

    /// <summary>
    /// Window that displays the possible faulty image file errors in a list.
    /// </summary>
    public partial class FaultyImageFileWindow : Window
    {
        #region Constants and Fields

        /// <summary>
        /// Defines the depenency property HasSelectedItems.
        /// </summary>
        public static readonly DependencyProperty HasSelectedItemsProperty = DependencyProperty.Register(
           "HasSelectedItems", typeof(bool), typeof(FaultyImageFileWindow), new UIPropertyMetadata(false));

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FaultyImageFileWindow"/> class.
        /// </summary>
        public FaultyImageFileWindow()
        {
            this.InitializeComponent();
            // Because the window is its own DataContext, bindings in its markup resolve against
            // HasSelectedItems and ArticlesWithFaultyImages.
            this.DataContext = this;
            Store store = ObjectPool.Instance().Store;
            DetectImageFileErrorsCmd cmd = new DetectImageFileErrorsCmd(store.Items, store.Sets, store.Compilations);
            // The check runs once while the window is built. This window never refreshes the list
            // afterwards.
            cmd.execute();
            this.ArticlesWithFaultyImages = cmd.FaultyImagesList;
            this.lvImageList.ItemsSource = this.ArticlesWithFaultyImages;
            this.HasSelectedItems = false;

            // Binding ApplicationCommands.Copy on the list lets the standard copy gesture run the
            // same copy routine, with _CanCopyCmdExecute deciding whether it is available.
            CommandBinding cb = new CommandBinding(ApplicationCommands.Copy, this._CopySelectedToClipboard, this._CanCopyCmdExecute);
            this.lvImageList.CommandBindings.Add(cb);
        }

        #endregion

        public ObservableCollection<Article> ArticlesWithFaultyImages { get; private set; }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether Listview instance has selected items.
        /// </summary>
        public bool HasSelectedItems
        {
            get
            {
                return (bool)this.GetValue(HasSelectedItemsProperty);
            }

            set
            {
                this.SetValue(HasSelectedItemsProperty, value);
            }
        }

        #endregion

        #region Methods

        private void _CanCopyCmdExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.HasSelectedItems;
        }

        private void _CopySelectedToClipboard(object target, ExecutedRoutedEventArgs e)
        {
            // Each selected Article becomes one line of the form "name; image path", so two
            // selected rows give two lines. Selected entries that are not Article are skipped.
            Clipboard.Clear();
            StringBuilder sb = new StringBuilder();
            Article arti;
            foreach (object i in this.lvImageList.SelectedItems)
            {
                arti = i as Article;
                if (arti != null)
                {
                    sb.Append(arti.Name_EN_DE);
                    sb.Append("; ");
                    sb.Append(arti.ImagePath);
                    sb.AppendLine();
                }
            }

            Clipboard.SetText(sb.ToString());
        }

        #endregion

        #region Event Handling

        private void btClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btCopyToClipboard_Click(object sender, RoutedEventArgs e)
        {
            // The button path passes null for both arguments, which the copy routine never reads.
            // It also does not check HasSelectedItems first.
            this._CopySelectedToClipboard(null, null);
        }

        private void lvImageList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Updating the dependency property here is what enables or disables the Copy command.
            this.HasSelectedItems = this.lvImageList.SelectedItems.Count > 0;
        }
        #endregion
    }
}
