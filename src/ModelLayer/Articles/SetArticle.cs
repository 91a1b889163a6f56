/*
 * Set article: a composite article whose Stats is a CompositeStatistics built over the set itself.
 */
using GalreLia.ModelLayer.Statistics;


namespace GalreLia.ModelLayer.Articles
{
	public class SetArticle : CompositeArticle
	{
		public SetArticle( long setId, string setName ) : 
            base( setId, setName )
		{
            Stats = new CompositeStatistics( this );
		}
	}
}
