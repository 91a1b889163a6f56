/*
 * Static slot for the IViewManager, read by ArticleLinkList's link handler.
 */
namespace GalreLia.UILayer.Components
{
    public class ViewManagerInstance
    {
        public static IViewManager Get
        {
            get;
            set;
        }
    }
}
