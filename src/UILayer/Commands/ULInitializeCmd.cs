/*
 * Performs UI-layer startup by installing the ViewManager when execute is called.
 */
using GalreLia.UILayer.DataViewers;

namespace GalreLia.UILayer.Commands
{
	public class ULInitializeCmd
	{
        public ULInitializeCmd()
        {
        }

        public void execute()
        {
			// initialize viewmanager
            ViewManager.Install();
        }
    }
}
