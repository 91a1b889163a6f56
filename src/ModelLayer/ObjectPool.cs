/*
 * Holds the process-wide model state in one lazily created instance: the store, its statistics and
 * the tag definitions. Init must run before Reinit, because Reinit reuses the Tags, Store and
 * StoreStatistics objects that Init creates. Both methods load the store through StoreLoaderCmd
 * and then derive the statistics from the loaded store.
 */
using GalreLia.ModelLayer.Commands;
using GalreLia.ModelLayer.Sims3Store;
using GalreLia.ModelLayer.Ontology;

namespace GalreLia.ModelLayer
{
    public class ObjectPool
    {
        #region Static Memebers

        public static ObjectPool _instance = null;

        /// <summary>
        /// Creates the instance on the first call. Because _instance is a public field, it can also
        /// be assigned from outside.
        /// </summary>
        public static ObjectPool Instance()
        {
            if (_instance == null)
            {
                _instance = new ObjectPool();
            }

            return _instance;
        }

        #endregion // Static Members

        #region Private Members

        private ObjectPool()
        {
            
        }

        #endregion // Private Members

        #region Public Members

        public Store Store { get; private set; }

        public StoreStatistics StoreStatistics { get; private set; }

		public TagsDefinition Tags { get; private set; }

        public void Init()
        {
			Tags = new TagsDefinition();

            Store = new Store();
            StoreStatistics = new StoreStatistics();

            var cmd = new StoreLoaderCmd(Store);
            cmd.execute();

            StoreStatistics.CreateStatistics(Store);
        }

        public void Reinit()
        {
			Tags.Reset();

            // Loads into the Store object that Init created rather than a new one, so references
            // to it stay the same object.
            var cmd = new StoreLoaderCmd(Store);
            cmd.execute();

            // The counter groups hold the category, price and rating lists of the load, so they
            // are rebuilt as Init does.
            StoreStatistics.CreateStatistics(Store);
        }

        public void OpenAndActivateInventory(string filename)
        {
        }

        #endregion // Public Members
    }
}
