/*
 * Registers the XAML shapes with IconBase as active paths under four keys: Search, Set, Item and
 * Compilation. Several shapes share each key. It then sets Type to "Set" as the starting state. No
 * inactive paths are registered.
 */
namespace GalreLia.UILayer.Style
{
    /// <summary>
    /// Interaction logic for SetListIcon.xaml
    /// </summary>
    public partial class SetListIcon : IconBase
    {
        public SetListIcon()
        {
            InitializeComponent();

            RegisterActivePath(pSearchItem1, "Search");
            RegisterActivePath(pSearchItem2, "Search");
            RegisterActivePath(pSearchItem3, "Search");
            RegisterActivePath(pSearchItem4, "Search");

            RegisterActivePath(pSetItem1, "Set");
            RegisterActivePath(pSetItem2, "Set");
            RegisterActivePath(pSetFrame, "Set");

            RegisterActivePath(pItem1, "Item");
            RegisterActivePath(pItem2, "Item");

            RegisterActivePath(pCompSet1, "Compilation");
            RegisterActivePath(pCompSet2, "Compilation");

            // Assigned only after every key is registered, so the initial "Set" value refers to
            // paths that are already known.
            Type = "Set";
        }
    }
}
