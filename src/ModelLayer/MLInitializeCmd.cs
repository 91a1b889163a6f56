/*
 * Initializes the shared ObjectPool instance; execute returns true whenever Init returns normally.
 */
using GalreLia.ModelLayer.Articles;
using GalreLia.Utilities;

namespace GalreLia.ModelLayer
{
    public class MLInitializeCmd
    {
        public MLInitializeCmd()
        {
        }

        public bool execute()
        {
            ObjectPool.Instance().Init();
            return true;
        }
    }
}
