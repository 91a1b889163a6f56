/*
 * A composite article whose statistics object is a CompositeStatistics built over the article
 * itself.
 */
using GalreLia.ModelLayer.Statistics;

namespace GalreLia.ModelLayer.Articles
{
    public class CompilationArticle : CompositeArticle
    {
        public CompilationArticle(long id, string name)
            :base(id, name)
        {
            Stats = new CompositeStatistics(this);
        }
    }
}
