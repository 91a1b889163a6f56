/*
 * Asks the user to confirm and then runs OwnAllItemsCmd for an article. It accepts an Article, or
 * an ArticleMarker whose Article is used, and ignores anything else.
 */
using System;
using System.Windows;

using GalreLia.ModelLayer;
using GalreLia.ModelLayer.Articles;

namespace GalreLia.UILayer.Commands {
	public class SetArticleAsOwnedCmd {
		public SetArticleAsOwnedCmd() {
		}
		public void execute(BaseObject obj) {
			Article article = obj as Article;
			ArticleMarker marker = obj as ArticleMarker;
			if(marker != null)
				article = marker.Article;
			if(article == null)
				return;

			// The dialog defaults to No. Only Yes runs the command, while No and Cancel leave the
			// data unchanged.
			MessageBoxResult res = MessageBox.Show(String.Format(Utilities.TranslationManager.Translate("OWNCMDConfirmQuestion"), article.Name_EN_DE), Utilities.TranslationManager.Translate("OWNCMDConfirmTitle"), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.No);
			if(res == MessageBoxResult.Yes) {
				GalreLia.ModelLayer.Commands.OwnAllItemsCmd cmd = new GalreLia.ModelLayer.Commands.OwnAllItemsCmd(article);
				cmd.execute();
			}
		}
	}
}
