/*
 * Rebuilds the store's two lookup tables, one mapping a Sims3Pack filename and one mapping each
 * package filename to the articles that reference it. execute empties both tables, then passes
 * every item, set and compilation to _IndexItem. _IndexItem appends the article to the list under
 * each of its keys and creates that list on first use.
 */
namespace GalreLia.ModelLayer.Commands
{
    using System.Collections.Generic;

    using GalreLia.ModelLayer.Articles;
    using GalreLia.ModelLayer.Sims3Store;

    /// <summary>
    /// Command to index the sims3 packs and the package files.
    /// </summary>
    public class SearchIndexerCmd
    {
        public SearchIndexerCmd()
        {
        }

        public void execute()
        {
            Store store = ObjectPool.Instance().Store;
            Dictionary<string, List<Article>> lfs3p = store.Sims3PackIndex;
            Dictionary<string, List<Article>> pf = store.PackageFileIndex;
            // Both tables are emptied first so that a repeated run does not append the same
            // articles to the existing lists again.
            lfs3p.Clear();
            pf.Clear();

            // compute index
            foreach (ItemArticle i in ObjectPool.Instance().Store.Items)
            {
                this._IndexItem(lfs3p, pf, i);
            }

            foreach (SetArticle i in ObjectPool.Instance().Store.Sets)
            {
                this._IndexItem(lfs3p, pf, i);
            }

            foreach (CompilationArticle i in ObjectPool.Instance().Store.Compilations)
            {
                this._IndexItem(lfs3p, pf, i);
            }
        }

        private void _IndexItem(Dictionary<string, List<Article>> s3p, Dictionary<string, List<Article>> pf, Article art)
        {
            string lfs3 = art.Sims3PackFilename;
            // Underscores and spaces are removed before the name becomes a key, so "My_Pack
            // 1.sims3pack" and "MyPack1.sims3pack" share one entry.
            lfs3 = lfs3.Replace("_", string.Empty);
            lfs3 = lfs3.Replace(" ", string.Empty);

            // An article whose name is empty after this stripping gets no Sims3Pack entry.
            if (lfs3.Length > 0)
            {
                if (!s3p.ContainsKey(lfs3))
                {
                    s3p.Add(lfs3, new List<Article>());
                }

                s3p[lfs3].Add(art);
            }

            // Package names are used as keys unchanged. If an article lists the same name twice,
            // it is added to that list twice.
            foreach (string i in art.PackageFilenames)
            {
                if (!pf.ContainsKey(i))
                {
                    pf.Add(i, new List<Article>());
                }

                pf[i].Add(art);
            }
        }
    }
}
