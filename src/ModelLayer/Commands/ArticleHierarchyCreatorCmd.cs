/*
 * Derives the nesting of sets and compilations from the parent lists of items. execute first
 * counts, for each pair of composites that share an item, how many items they share. It then links
 * each item to all of its parents. Where all of one composite's items are shared with another, it
 * links the two as child and parent. Last, it removes from each composite any direct article that
 * another of its direct articles already contains. _matrix holds the pair counts and is cleared at
 * the start of each run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Commands
{
	public class ArticleHierarchyCreatorCmd
	{
        #region Lokale Daten
		private ObservableCollection<ItemArticle> _items;
        private List<CompositeArticle> _setcomps;

		/// <summary>
		/// Counts shared items for one unordered pair of composites; Count rises once for each item
		/// that lists both as parents.
		/// </summary>
		private class Entry
		{
			public const int NOT_RELATED = 0;
            public const int A1_IN_A2 = 1;
            public const int A2_IN_A1 = 2;
            public const int SAME_SET = 3;

			public Entry(CompositeArticle a1, CompositeArticle a2)
			{
				A1 = a1;
				A2 = a2;
			}

			public CompositeArticle A1
			{ get; private set; }

            public CompositeArticle A2
            { get; private set; }

			public int Count
			{ get; set; }

			public void Increment()
			{
                Count++;
			}

            public long Key
            { get { 
					return GetKey(A1, A2); 
				} 
			}

			public int RelationShip
			{
				get
				{
					// Example: A1 has 3 items, A2 has 5 and Count is 3, so all of A1's items are
					// shared and the result is A1_IN_A2. With 5, 5 and 5 the result is SAME_SET.
					if (A1.AllItems.Count == Count && A2.AllItems.Count == Count)
					{
						return SAME_SET;
					}
					if (A1.AllItems.Count == Count)
					{
						return A1_IN_A2;
					}
					if (A2.AllItems.Count == Count)
					{
						return A2_IN_A1;
					}
					return NOT_RELATED;
				}
			}

            private static long SHIFT = 1000000000;

            public static long GetKey(CompositeArticle A1, CompositeArticle A2)
            {
                // Ordering the ids makes the key independent of argument order: ids 7 and 3 both
                // give 3 * 1000000000 + 7 = 3000000007.
                long lhs = (A1.Id < A2.Id) ? A1.Id : A2.Id;
                long rhs = (A1.Id >= A2.Id) ? A1.Id : A2.Id;
                
                return lhs * SHIFT + rhs;
            }
		}
		private Hashtable _matrix = new Hashtable();
        #endregion

		public ArticleHierarchyCreatorCmd(ObservableCollection<CompilationArticle> comps, ObservableCollection<SetArticle> sets, ObservableCollection<ItemArticle> items)
		{
			_items = items;
			_setcomps = new List<CompositeArticle>();
            _setcomps.AddRange(sets);
			_setcomps.AddRange(comps);
		}

        public void execute()
        {
			_matrix.Clear();

            #region Relations bestimmen
			foreach (ItemArticle item in _items)
			{
				# region 0) Indizes initialisieren
				int i, j, iMax;
				i = 0;
				j = 1;
				iMax = item.AllParents.Count;
				#endregion

				#region 1) Alle Kombinationen von A1-A2 ermitteln und als Key für die Matrix verwenden.
				// Each unordered pair i < j of the item's parents is visited once, so an item with
				// fewer than two parents adds nothing.
				for (i = 0; i < iMax - 1; i++)
				{
					for (j = i + 1; j < iMax; j++)
					{
						CompositeArticle A1 = item.AllParents[i];
                        CompositeArticle A2 = item.AllParents[j];

						System.Int64 key = Entry.GetKey(A1, A2);
						Entry entry = null;
						if (_matrix.ContainsKey(key))
						{
							entry = _matrix[key] as Entry;
						}
						else
						{
							entry = new Entry(A1, A2);
							_matrix.Add(key, entry);
						}
						entry.Increment();
					}
				}
				#endregion
			}
			#endregion

			#region Relations herstellen
			// Here each item becomes a direct article of every parent; the pruning step below
			// removes the ones reached through another direct article.
			foreach (ItemArticle item in _items)
			{
				foreach (CompositeArticle comp in item.AllParents)
				{
					comp.AddDirectArticle(item);
					item.AddDirectParent(comp);
				}
			}

			// SAME_SET and NOT_RELATED pairs get no link, so composites with identical items are
			// never nested in each other.
			foreach (DictionaryEntry dictentry in _matrix)
			{
				Entry entry = dictentry.Value as Entry;
				switch (entry.RelationShip)
				{
					case Entry.A1_IN_A2:
						_AddAllRelationship(entry.A2, entry.A1);
						_AddDirectRelationship(entry.A2, entry.A1);
						break;

					case Entry.A2_IN_A1:
						_AddAllRelationship(entry.A1, entry.A2);
						_AddDirectRelationship(entry.A1, entry.A2);
						break;

					case Entry.NOT_RELATED:
					case Entry.SAME_SET:
						break;
				}
			}
			#endregion

			#region Direct Items post processing
			foreach (CompositeArticle comp in _setcomps)
			{
				int i;
                int iMax = comp.DirectArticles.Count;
				// Walking backwards keeps the remaining indices valid after Remove.
				for (i = iMax - 1; i >= 0; i--)
				{
					ArticleMarker marker = comp.DirectArticles[i];
					bool found = false;
					foreach (ArticleMarker am in comp.DirectArticles)
					{
						if (am.Article.ContainsArticle(marker.Article))
						{
							found = true;
							break;
						}
					}
					if (found)
					{
						comp.DirectArticles.Remove(marker);
					}
				}
			}
			#endregion
        }

		// es ist Setzt voraus, dass A1 komplett in A2 liegt
		private void _AddAllRelationship(CompositeArticle parent, Article child)
		{
			child.AddParent(parent);
			if (child is ItemArticle)
			{
				parent.AddItem(child as ItemArticle);
			}
		}

        private void _AddDirectRelationship(CompositeArticle parent, Article child)
        {
			child.AddDirectParent(parent);
			parent.AddDirectArticle(child);
        }
	}
}
