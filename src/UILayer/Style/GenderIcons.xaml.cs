/*
 * Registers the male and female shapes from the XAML with IconBase under the keys "Male" and
 * "Female", each as an active and an inactive path.
 */
namespace GalreLia.UILayer.Style
{
    /// <summary>
    /// Interaction logic for GenderIcons.xaml
    /// </summary>
    public partial class GenderIcons : IconBase
    {
        public GenderIcons()
        {
            // Must come first: the path fields are only assigned by InitializeComponent.
            InitializeComponent();

            RegisterActivePath(pMaleActive, "Male");
            RegisterInactivePath(pMaleInactive, "Male");
            RegisterActivePath(pFemaleActive, "Female");
            RegisterInactivePath(pFemaleInactive, "Female");

        }
    }
}
