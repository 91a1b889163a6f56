/*
 * Groups StoreCounter objects under one name and one total item count. Each article or marker,
 * each new total and each reset is forwarded to every counter in the group.
 * AddCounterPerOntologyItem builds one counter per ontology item, filtered by that item's
 * articles. Counters is an ObservableCollection, so views bound to it see counters as they are
 * added.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GalreLia.ModelLayer.Statistics {
    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Ontology;
    using GalreLia.Utilities;

    public class StoreCounterGroup {

        public StoreCounterGroup( string name, long totalNofItems) {
            Name = name;
            TotalNofItems = totalNofItems;
            Counters = new ObservableCollection<StoreCounter>();
        }
        public string Name { get; set; }
        public long TotalNofItems { get; private set;  }
        public ObservableCollection<StoreCounter> Counters { get; private set; }
        public void AddCounter( StoreCounter cnt ) {
            Counters.Add( cnt );
        }
        public void AddCounterPerOntologyItem(IEnumerable<OntologyItem> ont) {
            foreach(OntologyItem item in ont) {
                // Each counter gets the group name, the item's Name_EN_DE, the group's current
                // total and the item itself.
                StoreCounter counter = new StoreCounter( Name, item.Name_EN_DE, TotalNofItems, item );
                Counters.Add( counter );
                counter.Filter = new CountingCondition(item.Articles);
            }
        }
        public void IncreaseCounter( Article art ) {
            foreach( StoreCounter sc in Counters ) {
                sc.Increase( art );
            }
        }
        public void IncreaseCounter( ArticleMarker am ) {
            foreach( StoreCounter sc in Counters ) {
                sc.Increase( am );
            }
        }
        public void UpdateTotalNofItems(long totalNofItems) {
            TotalNofItems = totalNofItems;
            foreach( StoreCounter sc in Counters ) {
                sc.UpdateTotalNofItems( totalNofItems );
            }
        }
        /// <summary>
        /// Unlike UpdateTotalNofItems, this calls Reset on each counter instead of only passing on
        /// the new total.
        /// </summary>
        public void ResetCounters(long totalNofItems) {
            TotalNofItems = totalNofItems;
            foreach(StoreCounter sc in Counters) {
                sc.Reset(totalNofItems);
            }
        }
    }
}
