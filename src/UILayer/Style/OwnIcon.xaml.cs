/*
 * Icon for the owned state. Both inactive paths and both active paths are registered under the key
 * "Own", and Type is then set to that key.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalreLia.UILayer.Style {
    /// <summary>
    /// Interaction logic for OwnIcon.xaml
    /// </summary>
    public partial class OwnIcon:IconBase {

        public OwnIcon() {
            InitializeComponent();
            RegisterInactivePath(pInactive,"Own");
            RegisterInactivePath(pBorderInactive,"Own");
            RegisterActivePath(pActive,"Own");
            RegisterActivePath(pBorderActive,"Own");
            Type="Own";
        }

    }
}
