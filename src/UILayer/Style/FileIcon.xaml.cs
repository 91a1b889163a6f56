/*
 * Icon control for files: once its markup is loaded, it registers two active and two inactive
 * paths under the "File" key and sets Type to "File".
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalreLia.UILayer.Style
{
    /// <summary>
    /// Interaktionslogik für FileIcon.xaml
    /// </summary>
    public partial class FileIcon : IconBase
    {
        public FileIcon()
        {
            InitializeComponent();
            RegisterActivePath(pActive1, "File");
            RegisterActivePath(pActive2, "File");
            RegisterInactivePath(pInactive1, "File");
            RegisterInactivePath(pInactive2, "File");
            Type = "File";
        }
    }
}
