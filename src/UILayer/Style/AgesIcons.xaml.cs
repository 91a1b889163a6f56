/*
 * Icon control for six life stages. It registers each stage's active and inactive drawing path
 * with IconBase under a shared stage key.
 */
using System.Windows.Markup;

namespace GalreLia.UILayer.Style {
    /// <summary>
    /// The ages.
    /// </summary>
    public partial class AgesIcons : IconBase, IComponentConnector {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgesIcons"/> class.
        /// </summary>
        public AgesIcons(  ) {
            // Must run first so the named paths exist before they are registered; each active and
            // inactive pair must use the same key.
            InitializeComponent(  );
            RegisterActivePath( pToddlerActive, "Toddler" );
            RegisterInactivePath( pToddlerInactive, "Toddler" );
            RegisterActivePath( pKidActive, "Kid" );
            RegisterInactivePath( pKidInactive, "Kid" );
            RegisterActivePath( pTeenActive, "Teen" );
            RegisterInactivePath( pTeenInactive, "Teen" );
            RegisterActivePath( pYoungAdultActive, "YoungAdult" );
            RegisterInactivePath( pYoungAdultInactive, "YoungAdult" );
            RegisterActivePath( pAdultActive, "Adult" );
            RegisterInactivePath( pAdultInactive, "Adult" );
            RegisterActivePath( pElderActive, "Elder" );
            RegisterInactivePath( pElderInactive, "Elder" );
        }
    }
}
