/*
 * Groups game tags for one field and turns raw numeric field values into tag objects. The
 * constructor takes ownership of the given tags by setting itself as their parent. In bitmask mode
 * a value is treated as a set of bits, each covered by a tag. Otherwise the value must equal one
 * tag's value exactly. RetrieveTags fills caller-supplied lists, so one pair of lists can collect
 * results over several fields or calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace GalreLia.ModelLayer.Ontology {
  public class GameTagGroupOntology : OntologyItem {
    private bool _isBitArray;
    private readonly ObservableCollection<GameTagOntology> _tags = new ObservableCollection<GameTagOntology>();

    public GameTagGroupOntology(TagsDefinition.FieldIds id, string name, string nameDE, IEnumerable<GameTagOntology> tags, bool isbitarray=true) 
      : base((int)id, name) {
      NameGerman = nameDE;
      IsBitArray = isbitarray;
      foreach (GameTagOntology g in tags) {
        g.initParent(this);
        Tags.Add(g);
      }
    }

    public ObservableCollection<GameTagOntology> Tags {
      get {
        return _tags;
      }
    }

    public bool IsBitArray {
      get {
        return _isBitArray; 
      }
      private set {
        _isBitArray = value;
        // The setter is private, so this notification fires only while the constructor runs.
        _OriginalPropertyChanged("IsBitArray");
      }
    }

    public IEnumerable<GameTagOntology> GetTags(TagsDefinition.FieldIds field, ulong value) {
      if (IsBitArray) {
        // A tag matches if it shares any bit with the value. Matching does not require all of the
        // tag's bits.
        return Tags.Where(t => (t.FieldId == field) && ((t.ByteValue & value) != 0));
      } else {
        return Tags.Where(t => (t.FieldId == field) && (t.ByteValue == value));
      }

    }

    public void RetrieveTags(TagsDefinition.FieldIds field, ulong value, List<GameTagOntology> foundsHere, List<GameTagOntology> unknownsHere) {
      ulong r = value;
      if (IsBitArray) {
        foreach (GameTagOntology g in Tags) {
          if (g.FieldId == field) {
            // The tag's bits are compared with the bits still unclaimed, not with the original
            // value, so a tag whose bits were already taken by an earlier tag no longer matches.
            if ((g.ByteValue& r) == g.ByteValue) {
              if (!foundsHere.Contains(g)) {
                foundsHere.Add(g);
              }
              // All of the tag's bits are set in r at this point, so XOR clears exactly those
              // bits.
              r ^= g.ByteValue;
            }
          }
        }
        // Every leftover bit becomes its own placeholder. For example, value 0x5 with only a 0x1
        // tag leaves r = 0x4, which gives one unknown named with the field and hex 4.
        if (r != 0) {
          ulong v = 1;
          for (int i = 0; i < 64; i++) {
            if ((r & v) > 0) {
              unknownsHere.Add(new GameTagOntology(field, v, "?", string.Format("{0} - {1:X}", field.ToString(), v), new GameTagOntology[0]));
            }
            v <<= 1;
          }
        }
      } else {
          var res = Tags.Where(t => (t.FieldId == field) && (t.ByteValue == value));
          foreach(GameTagOntology t in res) {
            if (!foundsHere.Contains(t)) {
              foundsHere.Add(t);
            }
          }
          // Unknowns are not checked for duplicates, unlike the found tags.
          if (res.Count() == 0) {
            unknownsHere.Add(new GameTagOntology(field, value, "?", string.Format("{0} - {1}", field.ToString(), value), new GameTagOntology[0]));
          }
      }
    }


  }
}
