/*
 * Sets each set's and each compilation's release date to the latest release date among the item
 * articles it contains.
 */
using System;
using System.Collections.ObjectModel;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.ModelLayer.Commands
{
    public class SetReleaseDateCmd
    {
        public SetReleaseDateCmd()
        {

        }

        public void execute(ObservableCollection<SetArticle> sets, ObservableCollection<CompilationArticle> comps)
        {
            foreach(SetArticle a in sets)
            {
                _ProcessComposite(a);
            }
            foreach (CompilationArticle a in comps)
            {
                _ProcessComposite(a);
            }
        }

        private void _ProcessComposite(CompositeArticle comp)
        {
            string newdate = "";
            foreach(ArticleMarker m in comp.AllItems)
            {
                // Dates are compared as text, so "2011-03" beats "2010-12" only because its
                // characters sort later. Members that are not ItemArticle are ignored, and a
                // composite with no item articles gets "".
                if(m.Article is ItemArticle && m.Article.ReleaseDate.CompareTo(newdate) > 0)
                {
                    newdate = m.Article.ReleaseDate; 
                }
            }
            comp.ReleaseDate = newdate;
        }
    }
}
