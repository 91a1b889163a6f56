/*
 * Checks the game tags of each article in the list and records problems as text in the article's
 * TagWarning, one line per problem. The constructor looks up the age, body-part and
 * clothing-category tags once from the shared tag definitions and keeps them in fields. execute
 * then sends articles tagged as hair through the hair checks and then strips their
 * clothing-category tags. Articles carrying any body, bottom, top or shoes tag go through the
 * clothing checks. Both checks only add warnings and never remove age tags.
 */
using GalreLia.ModelLayer.Articles;
using GalreLia.ModelLayer.Ontology;
using GalreLia.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace GalreLia.ModelLayer.Commands {
  public class AutoCorrectTagsCmd {
    private ObservableCollection<ItemArticle> _items;
    private GameTagOntology _Hair, _Body, _Bottom, _Top, _Shoes;
    /// <summary>
    /// The four body-part tags that mark an article as clothing, used in execute to find clothing
    /// by intersection.
    /// </summary>
    private GameTagOntology[] _Clothes;
    private GameTagOntology _Baby, _Toddler, _Kid, _YAdult, _Adult;
    private GameTagOntology _Naked, _Everyday, _Formal, _Sleep, _Swim, _Sport, _Career;

    public AutoCorrectTagsCmd(ObservableCollection<ItemArticle> items) {
      _items = items;
      _Baby = _Tags.BabyTag;
      _Toddler = _Tags.ToddlerTag;
      _Kid = _Tags.KidTag;
      _YAdult = _Tags.YoungAdultTag;
      _Adult = _Tags.AdultTag;
      _Hair = _Tags.HairTag;
      _Body = _Tags.BodyTag;
      _Bottom = _Tags.BottomTag;
      _Top = _Tags.TopTag;
      _Shoes = _Tags.ShoesTag;
      _Clothes = new GameTagOntology[] { _Body, _Bottom, _Top, _Shoes};
      _Naked = _Tags.NakedTag;
      _Everyday = _Tags.EverydayTag;
      _Formal = _Tags.FormalwearTag;
      _Sleep = _Tags.SleepwearTag;
      _Swim = _Tags.SwimwearTag;
      _Sport = _Tags.AthleticTag;
      _Career = _Tags.CareerTag;
    }

    public void execute() {
      // A hair article that also has a body-part tag is checked by both branches, and the clothing
      // check runs after the clothing-category tags have been removed.
      foreach (Article item in _items) {
        if (item.GameTags.Contains(_Hair)) {
          _CheckHair(item);
          // Runs after _CheckHair, so the missing-category warnings reflect the tags as they were
          // before removal.
          _CleanHairTags(item);
        }
        if (item.GameTags.Intersect(_Clothes).Count() > 0) {
          _CheckClothing(item);
        }
      }
    }

    /// <summary>
    /// A baby warning does not stop the other checks. Two age tags are accepted only as young adult
    /// plus adult; for example, kid plus adult gives the incompatible-ages warning.
    /// </summary>
    private void _CheckClothing(Article item) {
      if (item.GameTags.Contains(_Baby)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDClothingForBabies"));
      }
      // With fewer than three game tags in total, the article cannot hold a body-part tag and two
      // age tags, so the age checks are skipped.
      if (item.GameTags.Count < 3) {
        return;
      }
      var ages = item.GetGameTags(TagsDefinition.FieldIds.Ages);
      // Zero or one age tag is accepted.
      if (ages.Count() < 2) {
        return;
      }
      if (ages.Count() > 2) {
        _AppendError(item, TranslationManager.Translate("ACTCMDClothingHasTooManyAgeFlags"));
        return;
      }
      if (ages.Contains(_YAdult) && ages.Contains(_Adult)) {
        return;
      }
      _AppendError(item, TranslationManager.Translate("ACTCMDIncompatibleAgesForCloting"));
    }

    private void _CheckHair(Article item) {
      if (item.GameTags.Contains(_Baby)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDHairsAreNotForBabies"));
      }
      var ages = item.GetGameTags(TagsDefinition.FieldIds.Ages);
      // Toddler or kid must be the only age tag on hair; either one alongside any other age adds
      // its own warning.
      if (ages.Count() > 1) {
        if (ages.Contains(_Toddler)) {
          _AppendError(item, TranslationManager.Translate("ACTCMDToddlerTagShouldBeAloneForHair"));
        }
        if (ages.Contains(_Kid)) {
          _AppendError(item, TranslationManager.Translate("ACTCMDKidTagShouldBeAloneForHair"));
        }
      }
      // Each of the seven categories that is missing adds its own line, so hair with none of them
      // gets seven warnings.
      if (!item.GameTags.Contains(_Naked)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDNakedNotDefinedForHair"));
      }
      if (!item.GameTags.Contains(_Everyday)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDEverydayNotDefinedForHair"));
      }
      if (!item.GameTags.Contains(_Formal)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDFormalNotDefinedForHair"));
      }
      if (!item.GameTags.Contains(_Sleep)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDSleepNotDefinedForHair"));
      }
      if (!item.GameTags.Contains(_Swim)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDSwimNotDefinedForHair"));
      }
      if (!item.GameTags.Contains(_Sport)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDAthleticsNotDefinedForHair"));
      }
      if (!item.GameTags.Contains(_Career)) {
        _AppendError(item, TranslationManager.Translate("ACTCMDCareerNotDefinedForHair"));
      }
    }

    private void _CleanHairTags(Article item) {
      item.RemoveGameTags(TagsDefinition.FieldIds.ClothingCategories);
    }

    private void _AppendError(Article item, string error) {
      // Warnings accumulate, joined by a new line, on top of any text the article already had.
      item.TagWarning = StringUtil.ConcatenateTwoString(item.TagWarning, error, Environment.NewLine);
    }

    private TagsDefinition _Tags {
      get {
        // Read from the pool on every access. The constructor uses it only once, to fill the tag
        // fields.
        return ObjectPool.Instance().Tags;
      }
    }

  }
}
