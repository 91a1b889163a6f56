/*
 * Tools icon. After InitializeComponent creates the XAML paths, it registers two active and two
 * inactive paths under the "Tools" key and sets Type to match.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalreLia.UILayer.Style
{
    /// <summary>
    /// Interaction logic for ToolsIcon.xaml
    /// </summary>
    public partial class ToolsIcon : IconBase
    {
        public ToolsIcon()
        {
            InitializeComponent();

            RegisterActivePath( pActive1, "Tools" );
            RegisterActivePath( pActive2, "Tools" );
            RegisterInactivePath( pInactive1, "Tools" );
            RegisterInactivePath( pInactive2, "Tools" );

            Type = "Tools";
        }
    }
}
