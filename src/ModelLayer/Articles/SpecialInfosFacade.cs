/*
 * Builds a one-time summary of notices for an article, or for a marker that wraps one, with one
 * translated line per notice and a closing price line. The constructor computes both results once,
 * so HasSpecialInfo and InfoText keep their values even if the article changes later.
 */
using System.Linq;
using GalreLia.Utilities;

namespace GalreLia.ModelLayer.Articles
{
	public class SpecialInfosFacade
	{
		private BaseObject _object;

        public SpecialInfosFacade(BaseObject obj)
        {
			_object = obj;
			_UpdateInfo();
        }

		public bool HasSpecialInfo
		{ get; private set; }

		public string InfoText
		{ get; private set; }

		private void _UpdateInfo()
		{
			string text = "";
			bool hasSpecial = false;

			BaseObject obj = _object;
			// A marker is unwrapped so that the checks below look at the article it points to.
			if (_object is ArticleMarker)
			{
				obj = (_object as ArticleMarker).Article;
			}

            Article art = obj as Article;
            ItemArticle item = obj as ItemArticle;
            SetArticle set = obj as SetArticle;

			if (item != null)
			{
				if (item.NotStandAlone == true)
				{
					hasSpecial = true;
					text += TranslationManager.Translate("SIFacadeNotStandaloneInfo") + System.Environment.NewLine;
				}
			}
			if (item != null)
			{
				if (item.Single == true)
				{
					hasSpecial = true;
					text += TranslationManager.Translate("SIFacadeIsSingleInfo") + System.Environment.NewLine;
				}
			}
			if (art != null)
			{
				if (art.Discontinued == true)
				{
					hasSpecial = true;
					text += TranslationManager.Translate("SIFacadeDiscontinuedInfo") + System.Environment.NewLine;
				}
			}
			if (item != null)
			{
				if (item.SetOnly == true)
				{
					hasSpecial = true;
					text += TranslationManager.Translate("SIFacadeSetOnlyInfo") + System.Environment.NewLine;
				}
			}
			if (set != null)
			{
				// The cast requires every marker in AllItems to wrap an ItemArticle.
				if (set.AllItems.Any(marker => ((ItemArticle)marker.Article).SetOnly == true))
				{
					hasSpecial = true;
					text += TranslationManager.Translate("SIFacadeContainsSetOnlyInfo") + System.Environment.NewLine;
				}
			}
			// The price line comes last, has no trailing newline and does not set HasSpecialInfo.
			if (art != null)
			{
				text += TranslationManager.Translate("SIFacadePrice") + ": " + art.Price.ToString();
			}
			
            HasSpecialInfo = hasSpecial;
            InfoText = text;
		}
	}
}
