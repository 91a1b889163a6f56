/*
 * Builds a filtered view of a mixed collection. Only Article and ArticleMarker items are kept, and
 * OwnFilter can narrow them further to owned or not-owned items. The result lives in one
 * ObservableCollection that is cleared and refilled on each change, so a control bound to List
 * sees the new contents without rebinding. The original sequence is only read, never changed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GalreLia.ModelLayer.Articles {
    public class ArticleFilter {

        public enum OwnedFilterType { none,owned,notowned };

        private IEnumerable _original;
        private ObservableCollection<object> _list;
        private OwnedFilterType _ownFilter=OwnedFilterType.none;

        public ArticleFilter(IEnumerable original) {
            _original=original;
            _UpdateList();
        }

        public IEnumerable Original {
            get {
                return _original;
            }
        }

        public ObservableCollection<object> List {
            get {
                return _list;
            }
        }

        public OwnedFilterType OwnFilter {
            get {
                return _ownFilter;
            }
            set {
                _ownFilter=value;
                _UpdateList();
            }
        }

        /// <summary>
        /// Rebuilds List from Original in source order. A null Original leaves List empty, and
        /// items that are neither Article nor ArticleMarker are always dropped.
        /// </summary>
        private void _UpdateList() {
            if (_list==null) {
                _list=new ObservableCollection<object>();
            } else {
                _list.Clear();
            }
            if (_original==null) {
                return;
            }
            foreach (object item in _original) {
                Article a=item as Article;
                ArticleMarker am=item as ArticleMarker;

                if ((a!=null)||
                    (am!=null)
                    ) {
                    // Both types carry a nullable OwnArticle, and null counts as not owned. With
                    // notowned, an item whose flag is null or false is kept; with owned, only true
                    // passes.
                    bool? own=a!=null ? a.OwnArticle : am.OwnArticle;
                    var copyItem=a!=null ? a : (object) am;

                    if (_ownFilter==OwnedFilterType.none) {
                        _list.Add(copyItem);
                    } else {
                        if ((_ownFilter==OwnedFilterType.notowned)
                             &&
                             ((own==null)||(own==false))
                           ) {
                            _list.Add(copyItem);
                            continue;
                        }
                        if ((_ownFilter==OwnedFilterType.owned)
                            &&
                            (own==true)
                           ) {
                            _list.Add(copyItem);
                        }
                    }
                }
            }
        }

    }
}
