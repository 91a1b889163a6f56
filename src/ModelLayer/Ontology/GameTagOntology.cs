/*
 * Describes one game tag: its tags field, its ByteValue, its English and German names and the tags
 * it is listed under. Its owning group is added once initParent runs. The public constructor
 * always passes id -1 to the private one. The private constructor copies parentTags into a new
 * list, so later changes to the passed array do not reach ParentTags.
 */
using System.Collections.Generic;

namespace GalreLia.ModelLayer.Ontology {
    public class GameTagOntology:OntologyItem {
        private TagsDefinition.FieldIds _field;
        private ulong _byteValue;

        public GameTagOntology (TagsDefinition.FieldIds fieldId,ulong byteval,string nameDE,string nameEN,params GameTagOntology[] parentTags):this(-1,fieldId,byteval,nameDE,nameEN,parentTags) {
        }

        private GameTagOntology(long id,TagsDefinition.FieldIds fieldId,ulong byteval,string nameDE,string nameEN,params GameTagOntology[] parentTags):base(id,nameEN) {
            NameGerman=nameDE;
            ByteValue=byteval;
            _field=fieldId;

            // Passing null explicitly for parentTags makes the List constructor throw.
            ParentTags=new List<GameTagOntology>(parentTags);
        }

        /// <summary>
        /// Parent can only be set here, separately from construction.
        /// </summary>
        public void initParent(GameTagGroupOntology parentGroup) {
            Parent=parentGroup;
        }

        public TagsDefinition.FieldIds FieldId {
            get {
                return _field;
            }
            set {
                _field=value;
                _OriginalPropertyChanged("FieldId");
            }
        }

        public ulong ByteValue {
            get {
                return _byteValue;
            }
            private set {
                _byteValue=value;
                _OriginalPropertyChanged("ByteValue");
            }
        }

        public List<GameTagOntology> ParentTags { get; private set; }
        public GameTagGroupOntology Parent { get; private set; }

    }
}
