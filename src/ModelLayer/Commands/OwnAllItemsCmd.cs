/*
 * Marks articles as owned. execute sets OwnArticle to true for an ItemArticle, or for the article
 * behind every marker in a CompositeArticle's AllItems. Any other kind of article is left
 * unchanged.
 */
namespace GalreLia.ModelLayer.Commands {
  using ModelLayer.Articles;

  public class OwnAllItemsCmd {
    public OwnAllItemsCmd(Article article) {
      _article = article;
    }

    public void execute() {
      ItemArticle item = _article as ItemArticle;
      if (item != null) {
        _DoItem(item);
        return;
      }
      CompositeArticle comp = _article as CompositeArticle;
      if (comp != null) {
        _DoComp(comp);
        return;
      }
    }

    void _DoComp(CompositeArticle comp) {
      foreach (ArticleMarker marker in comp.AllItems) {
        Article item = marker.Article;
        _DoItem(item);
      }
    }

    void _DoItem(Article item) {
      bool? own = item.OwnArticle;
      // Both null and false become true. The setter is not called for an article that is already
      // owned.
      if (own==null || !item.OwnArticle.Value) {
        item.OwnArticle = true;
      }
    }

    Article _article;
  }
}
