/*
 * Registers the named paths of the icon's XAML under icon names. The base class can then show the
 * active or inactive paths for a chosen name.
 */
namespace GalreLia.UILayer.Style {
  public partial class StandardIcon : IconBase {

    public StandardIcon() {
      InitializeComponent();
      RegisterActivePath(pHomeActive, "Home");
      RegisterInactivePath(pHomeInactive, "Home");
      RegisterActivePath(pDropDownActive, "DropDown");
      RegisterInactivePath(pDropDownInactive, "DropDown");
      // The info icon uses two active paths but only one inactive path. The star and own icons
      // have only active paths.
      RegisterActivePath(pInfo1Active, "Info");
      RegisterActivePath(pInfo2Active, "Info");
      RegisterInactivePath(pInfo2Inactive, "Info");
      RegisterInactivePath(pLinkInactive, "Link");
      RegisterActivePath(pLinkActive, "Link");
      RegisterActivePath(pStar, "Star");
      RegisterActivePath(pOwnActive, "Own");
    }

  }
}
