/*
 * Builds a fixed catalogue of game tags, each a field id plus a value with German and English
 * labels, in ten GameTagGroupOntology groups, and derives six compound TagGroupOntology groups
 * from them. The constructor must fill _tags first, because every named tag and group accessor,
 * and so _CreateCompoundTags, finds its result by scanning _tags on each call with no caching.
 * Lookups go from a field id to a group through _GetGroup, then to a tag by exact value, or are
 * passed on to the group's own GetTags and RetrieveTags. Reset empties the Articles collections on
 * every game and compound group and on each of their tags, so one instance can be filled again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace GalreLia.ModelLayer.Ontology
{
    /// <summary>
    /// Nothing here is static: each instance creates its own tag and group objects with new, so two
    /// instances never share tags or Articles.
    /// </summary>
    public class TagsDefinition
    {
        #region Logical attributes

        /// <summary>
        /// Gender meta tags
        /// </summary>
        public enum GenderByteValues
        {
            /// <summary>
            /// Each gender is its own bit, so both together would be 0x3; FindTag matches whole
            /// values only, so FindTag(Genders, 0x3) finds no tag.
            /// </summary>
            Male    = 0x1,
            Female  = 0x2,
        }
        /// <summary>
        /// Age group meta tags
        /// </summary>
        public enum AgeByteValues
        {
            /// <summary>
            /// Each age is its own bit, from 0x1 for Baby up to 0x40 for Elder, so a set of ages
            /// fits in one value; for example, Teen and Adult together are 0x8 | 0x20 = 0x28.
            /// </summary>
            Baby    = 0x1,
            Toddler = 0x2,
            Kid     = 0x4,
            Teen    = 0x8,
            /// <summary>
            /// YoungAdultTag and the Age Group list both use this member by this exact name, so a
            /// rename has to change both.
            /// </summary>
            YoundAdult = 0x10,
            Adult   = 0x20,
            Elder   = 0x40,
        }
        /// <summary>
        /// CAS Kleidung welche Kategorie
        /// </summary>
        public enum ClothingCategoryValues
        {
            /// <summary>
            /// Only the categories that have a named accessor are listed here. The Clothing
            /// Category group in _CreateGameTags uses these members for those tags, so the tag and
            /// the accessor stay in step.
            /// </summary>
            Naked       = 0x01,
            Everyday    = 0x02,
            Formalwear  = 0x04,
            Sleepwear   = 0x08,
            Swimwear    = 0x10,
            Athletic    = 0x20,
            /// <summary>
            /// Career is 0x100. The bits 0x40 and 0x80 between it and Athletic belong to the Singed
            /// and Martial arts tags, which _CreateGameTags writes as plain literals with no member
            /// here.
            /// </summary>
            Career      = 0x100,
        }
        /// <summary>
        /// CAS Kleidungsstücke (Unterkleidung)
        /// </summary>
        public enum ClothingTypesValues
        {
            Hair        = 0x1,
            Body        = 0x4,
            /// <summary>
            /// These are codes, not separate bits: Top 0x5 equals Hair 0x1 | Body 0x4, so a value
            /// must be compared whole, as FindTag does, and can never be split into bits.
            /// </summary>
            Top         = 0x5,
            Bottom      = 0x6,
            Shoes       = 0x7,
        }
        /// <summary>
        /// Help to get build types
        /// </summary>
        public enum ObjectTypeValues : ulong
        {
            /// <summary>
            /// Basing this enum on ulong lets each member cast straight to the ulong value the tags
            /// carry; ShellDoor's 0x80000000 is also above the int maximum 0x7FFFFFFF, so the
            /// default int base could not hold it.
            /// </summary>
            Mailbox     = 0x0000000000200000,
            /// <summary>
            /// MailboxTag and ShellDoorTag look these two up in the Object Type group, and
            /// BuildGroup adds both next to the Building Part tags.
            /// </summary>
            ShellDoor   = 0x0000000080000000,
            
        }
        public enum FunctionSubCatValues : ulong
        {
            /// <summary>
            /// 0x400000000 is bit 34, beyond 32 bits. The same member sets the BuyDebug tag's value
            /// in the Subfunction list and is what BuyDebugTag searches for, so the two always
            /// agree.
            /// </summary>
            BuyDebug          = 0x0000000400000000,
            
        }

        #endregion

        #region Tag groups Management

        public enum FieldIds
        {
            /// <summary>
            /// Each tag carries one of these ids, set in _CreateGameTags; the numbers run in tens:
            /// 1 to 3 for gender, species and age, 11 to 14 clothing, 21 and 22 rooms, 31 to 33
            /// functions, 41 build, 51 and 52 object types.
            /// </summary>
            FunctionCategories = 31,
            FunctionSubCategories = 32,
            RoomCategories = 21,
            RoomSubCategories = 22,
            BuildCategories = 41,
            ObjectTypes = 51,
            /// <summary>
            /// Both ObjectTypes2 tags sit inside the Object Type group, so _GetGroup maps
            /// ObjectTypes and ObjectTypes2 to that same group.
            /// </summary>
            ObjectTypes2 = 52,
            // Shape/CAS tags 
            FunctionSubCategories2 = 33,
            ClothingCategories = 11,
            ClothingTypes = 12,
            /// <summary>
            /// No tag in _CreateGameTags uses DataTypes, FacialRegions or Species, so _GetGroup
            /// returns null for them; GetTags and FindTag then return null and RetrieveTags does
            /// nothing.
            /// </summary>
            DataTypes =13,
            FacialRegions =14,
            Genders = 1,
            Species = 2,
            Ages = 3,
        }

        /// <summary>
        /// Holds the ten game tag groups. _CreateGameTags sets it once, TagGroups hands out this
        /// same collection, and every lookup in this class scans it in list order.
        /// </summary>
        ObservableCollection<GameTagGroupOntology> _tags;

        public TagsDefinition()
        {
            // Must run first: _CreateCompoundTags reads GenderTagGroup, HairTag and the other
            // accessors, all of which scan _tags, so with the calls swapped they would iterate a
            // null _tags.
            _CreateGameTags();
            // These two private methods run only here, so the catalogue is built once per
            // instance; later changes can come only through TagGroups or the compound group
            // objects.
            _CreateCompoundTags();
        }
        // Will remove already made affectations (to save articles).
        public void Reset()
        {
            // The six compound groups are separate objects created in _CreateCompoundTags and are
            // reached through their properties, so Reset relies on the constructor having set all
            // of them.
            _ResetGroup(GenderAgeClothingCategoryGroup);
            _ResetGroup(HairByGenderAgeGroup);
            _ResetGroup(ObjectsByFunctionGroup);
            _ResetGroup(ObjectsByRoomGroup);
            _ResetGroup(BuildGroup);
            _ResetGroup(SpecialGroup);
            // Runs over all ten groups in _tags, including those that no compound group draws
            // from, such as Room Type.
            _ResetGameTags();
        }

        /// <summary>
        /// Clears the group's own Articles and then each tag's, so neither level keeps entries from
        /// an earlier fill; the tags themselves are left in place.
        /// </summary>
        private void _ResetGroup(TagGroupOntology group)
        {
            group.Articles.Clear();
            foreach (var one in group.Tags)
                one.Articles.Clear();
        }
        /// <summary>
        /// The same two-level clear as _ResetGroup, applied to every group in _tags.
        /// </summary>
        private void _ResetGameTags()
        {
            foreach (var group in _tags)
            {
                group.Articles.Clear();
                foreach (var one in group.Tags)
                    one.Articles.Clear();
            }

        }
        /// <summary>
        /// Clothing (including hair), all types in all their parameters
        /// </summary>
        public TagGroupOntology GenderAgeClothingCategoryGroup { get; private set; }
        /// <summary>
        /// Hair, only by gender and age
        /// </summary>
        public TagGroupOntology HairByGenderAgeGroup { get; private set; }
        /// <summary>
        /// Objects, all types in their parameter combinations
        /// </summary>
        public TagGroupOntology ObjectsByFunctionGroup { get; private set; }
        /// <summary>
        /// Object, only by their room
        /// </summary>
        public TagGroupOntology ObjectsByRoomGroup { get; private set; }
        /// <summary>
        /// Build, indivisible group
        /// </summary>
        public TagGroupOntology BuildGroup { get; private set; }
        /// <summary>
        /// Special tags and articles without tag
        /// </summary>
        public TagGroupOntology SpecialGroup { get; private set; }
        /// <summary>
        /// Create compound tags
        /// </summary>
        private void _CreateCompoundTags()
        {
            // have to use this selection becaue ClothingType hair with everyday category doesn't allow to choose age
            GenderAgeClothingCategoryGroup = new TagGroupOntology("Clothing", "Kleidung");
            // The three inputs hold 2 gender tags, 7 age tags and 15 clothing category tags, in
            // that order. Each accessor runs _GetGroup over _tags at this point and would give
            // null if its group were not there.
            GenderAgeClothingCategoryGroup.AddCarthesianTags(new IEnumerable<GameTagOntology>[] { GenderTagGroup.Tags, AgesTagGroup.Tags, ClothingCategoryTagGroup.Tags });
            // Sorting after the tags are added means the group is read in NameComparer order,
            // whatever order AddCarthesianTags added them in.
            GenderAgeClothingCategoryGroup.Tags.Sort(NamedObject.NameComparer);

            HairByGenderAgeGroup = new TagGroupOntology("Hair", "Haare");
            // The Where keeps only tags equal under == to HairTag, the ClothingTypes tag with
            // value 0x1, so the first list holds one tag. HairTag runs a full FindTag for each of
            // the five clothing type tags it is compared with.
            HairByGenderAgeGroup.AddCarthesianTags(new IEnumerable<GameTagOntology>[] { ClothingTypeTagGroup.Tags.Where(tag => tag == HairTag), GenderTagGroup.Tags, AgesTagGroup.Tags });
            HairByGenderAgeGroup.Tags.Sort(NamedObject.NameComparer);
          
            ObjectsByFunctionGroup = new TagGroupOntology("Objects by function", "Objekte nach Funktion");
            // SubFunctionTagGroup.Tags also contains the three field 33 tags and BuyDebug, none of
            // which were given a parent; this group passes TheLastRule, while the room group below
            // passes TheAllRule.
            ObjectsByFunctionGroup.AddParentCombination(SubFunctionTagGroup.Tags, TagOntology.TheLastRule);
            ObjectsByFunctionGroup.Tags.Sort(NamedObject.NameComparer);

            ObjectsByRoomGroup = new TagGroupOntology("Objects by room", "Objekte nach Zimmer");
            // Unlike the function subcategories, which have at most one parent each, room
            // subcategories may list several parent rooms; Ceiling light, for example, lists
            // seven.
            ObjectsByRoomGroup.AddParentCombination(SubRoomTagGroup.Tags, TagOntology.TheAllRule);
            ObjectsByRoomGroup.Tags.Sort(NamedObject.NameComparer);

            // Build types
            BuildGroup = new TagGroupOntology("Build", "Gebäudeteil");
            // Takes every Building Part tag and then two tags from the Object Type group.
            // MailboxTag and ShellDoorTag each run FindTag, so if their values were no longer in
            // the Object Type list, AddTag would be handed null.
            BuildGroup.AddTags(BuildTagGroup.Tags);
            BuildGroup.AddTag(MailboxTag);
            BuildGroup.AddTag(ShellDoorTag);
            BuildGroup.Tags.Sort(NamedObject.NameComparer);

            // special stuffs
            SpecialGroup = new TagGroupOntology("<Other>", "<Weiteres>");
            // BuyDebugTag searches field 32 for 0x400000000 and finds the one field 32 tag in the
            // Subfunction group that has no parent.
            SpecialGroup.AddTag(this.BuyDebugTag);
            // The rule tag goes straight into Tags instead of through AddTag. This group is not
            // sorted afterward, so its tags stay in the order they were added.
            SpecialGroup.Tags.Add(new TagOntology(TagOntology.TheNoTagRule));
        }
        public ObservableCollection<GameTagGroupOntology> TagGroups
        {
            // Returns the live _tags collection itself, so a group added or removed through it
            // changes what _GetGroup and every named accessor find.
            get { return _tags; }
        }
        /// <summary>
        /// Find tag group containing a tag of the field id
        /// </summary>
        GameTagGroupOntology _GetGroup(FieldIds fieldId)
        {
            // Groups are matched by the field ids of their tags, not by the group's own id, so a
            // group holding two fields is found for either. For example, FunctionSubCategories2
            // yields the Subfunction group, second in _tags, and ObjectTypes2 yields Object Type.
            foreach(var tagGroup in TagGroups)
            {
                // FirstOrDefault stops at the first matching tag, and an empty group never
                // matches. Since each field's tags sit in a single group, the order of _tags does
                // not change which group is returned.
                GameTagOntology found = tagGroup.Tags.FirstOrDefault(t => t.FieldId == fieldId);
                if(found != null)
                    return tagGroup;
            }
            // Null when no tag in any group carries the id, as with Species, DataTypes and
            // FacialRegions; every caller in this class checks for it.
            return null;
        }
        /// <summary>
        /// Give all tags of the field id matching the value
        /// </summary>
        public IEnumerable<GameTagOntology> GetTags(FieldIds fieldId, ulong value)
        {
            // When no group has the field, the result is null, not an empty sequence, so callers
            // must handle null.
            var group = _GetGroup(fieldId);
            if (group == null)
                return null;
            // The field id is passed on unchanged because the group found may hold tags of two
            // fields, as Subfunction and Object Type do.
            return group.GetTags(fieldId, value);
        }
        public void RetrieveTags(FieldIds field, ulong value, List<GameTagOntology> foundsHere, List<GameTagOntology> unknownsHere)
        {
            var group = _GetGroup(field);
            // For an unknown field the method returns before the group is asked, so neither
            // foundsHere nor unknownsHere is touched.
            if (group == null)
                return;

            // Like GetTags, the requested field goes to the group as given, so the group decides
            // how the value maps to its tags.
            group.RetrieveTags(field, value, foundsHere, unknownsHere);
        }
        public GameTagOntology FindTag(FieldIds fieldId, ulong bytevalue)
        {
            var group = _GetGroup(fieldId);
            if (group == null)
                return null;
            // Matches the whole value and the field id together. The field check keeps out the
            // Subfunction group's field 33 tags, whose values 0x2, 0x4 and 0x8 repeat field 32
            // values. FindTag(Ages, 0x10) reaches the tenth group and returns Young adult;
            // FindTag(Ages, 0x18) returns null, since no tag holds that combined value.
            return group.Tags.FirstOrDefault(t => t.ByteValue == bytevalue && t.FieldId == fieldId);
        }
        public void FindTag(long tagId, out GameTagGroupOntology group, out GameTagOntology tag)
        {
            // Both outputs start as null, so an id that no tag carries leaves both null; on a
            // match both are set together.
            group = null;
            tag = null;

            foreach (var tagGroup in TagGroups)
            {
                // tag is overwritten for each group and is non-null only on a match, which returns
                // at once with that group, so the first group holding the id wins.
                tag = tagGroup.Tags.FirstOrDefault(t => t.Id == tagId);
                if (tag != null)
                {
                    group = tagGroup;
                    return;
                }
            }
        }
        #endregion
        #region Get some tags
        // Get all the tags of a specific type for some neede algo
        public GameTagOntology MaleTag
        {
            // Each accessor below recomputes its tag with a full FindTag scan on every read and
            // returns null if the value is not in _tags; none caches its result.
            get { return this.FindTag(FieldIds.Genders, (ulong)GenderByteValues.Male); }
        }
        public GameTagOntology FemaleTag
        {
            get { return this.FindTag(FieldIds.Genders, (ulong)GenderByteValues.Female); }
        }
        public GameTagOntology BabyTag
        {
            get { return this.FindTag(FieldIds.Ages, (ulong)AgeByteValues.Baby); }
        }
        public GameTagOntology ToddlerTag
        {
            get { return this.FindTag(FieldIds.Ages, (ulong)AgeByteValues.Toddler); }
        }
        public GameTagOntology KidTag
        {
            get { return this.FindTag(FieldIds.Ages, (ulong)AgeByteValues.Kid); }
        }
        public GameTagOntology TeenTag
        {
            get { return this.FindTag(FieldIds.Ages, (ulong)AgeByteValues.Teen); }
        }
        public GameTagOntology YoungAdultTag
        {
            // Reads the member YoundAdult, value 0x10, under its spelling in AgeByteValues.
            get { return this.FindTag(FieldIds.Ages, (ulong)AgeByteValues.YoundAdult); }
        }
        public GameTagOntology AdultTag
        {
            get { return this.FindTag(FieldIds.Ages, (ulong)AgeByteValues.Adult); }
        }
        public GameTagOntology ElderTag
        {
            get { return this.FindTag(FieldIds.Ages, (ulong)AgeByteValues.Elder); }
        }

        public GameTagOntology NakedTag
        {
            // Only the seven enum members have accessors here; Singed, Martial arts and the
            // categories from 0x40000 up are reachable only through FindTag with their literal
            // values.
            get { return this.FindTag(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Naked); }
        }
        public GameTagOntology EverydayTag
        {
            get { return this.FindTag(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Everyday); }
        }
        public GameTagOntology FormalwearTag
        {
            get { return this.FindTag(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Formalwear); }
        }
        public GameTagOntology SleepwearTag
        {
            get { return this.FindTag(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Sleepwear); }
        }
        public GameTagOntology SwimwearTag
        {
            get { return this.FindTag(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Swimwear); }
        }
        public GameTagOntology AthleticTag
        {
            get { return this.FindTag(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Athletic); }
        }
        public GameTagOntology CareerTag
        {
            get { return this.FindTag(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Career); }
        }
        public GameTagOntology HairTag
        {
            // _CreateCompoundTags compares the clothing type tags against this result with == to
            // pick out the one tag for the Hair group.
            get { return this.FindTag(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Hair); }
        }
        public GameTagOntology BodyTag
        {
            get { return this.FindTag(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Body); }
        }
        public GameTagOntology TopTag
        {
            // Top, Bottom and Shoes are 0x5, 0x6 and 0x7, so FindTag(ClothingTypes, 0x5) returns
            // Top alone and never Hair and Body together.
            get { return this.FindTag(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Top); }
        }
        public GameTagOntology BottomTag
        {
            get { return this.FindTag(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Bottom); }
        }
        public GameTagOntology ShoesTag
        {
            get { return this.FindTag(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Shoes); }
        }

        public GameTagOntology MailboxTag
        {
            // Found in the Object Type group under field 51 with value 0x200000; BuildGroup adds
            // whatever this returns.
            get { return this.FindTag(FieldIds.ObjectTypes, (ulong)ObjectTypeValues.Mailbox); }
        }
        public GameTagOntology ShellDoorTag
        {
            // Field 51 with value 0x80000000; BuildGroup adds whatever this returns.
            get { return this.FindTag(FieldIds.ObjectTypes, (ulong)ObjectTypeValues.ShellDoor); }
        }
        public GameTagOntology BuyDebugTag
        {
            // Field 32 with value 0x400000000; SpecialGroup adds whatever this returns.
            get { return this.FindTag(FieldIds.FunctionSubCategories, (ulong)FunctionSubCatValues.BuyDebug); }
        }

        public GameTagGroupOntology GenderTagGroup
        {
            // Group accessors run _GetGroup on each read and return null if no group holds a tag
            // of that field. _CreateCompoundTags reads their Tags directly, so every group it uses
            // must be present in _tags.
            get { return _GetGroup(TagsDefinition.FieldIds.Genders); }
        }
        public GameTagGroupOntology AgesTagGroup
        {
            get { return _GetGroup(TagsDefinition.FieldIds.Ages); }
        }
        public GameTagGroupOntology ClothingCategoryTagGroup
        {
            get { return _GetGroup(TagsDefinition.FieldIds.ClothingCategories); }
        }
        public GameTagGroupOntology ClothingTypeTagGroup
        {
            get { return _GetGroup(TagsDefinition.FieldIds.ClothingTypes); }
        }
        public GameTagGroupOntology SubFunctionTagGroup
        {
            // Returns the Subfunction group, whose Tags include the three field 33 tags as well as
            // the field 32 ones.
            get { return _GetGroup(TagsDefinition.FieldIds.FunctionSubCategories); }
        }
        public GameTagGroupOntology SubRoomTagGroup
        {
            // Returns the Room Sub Category group, whose tags may name several parent rooms.
            get { return _GetGroup(TagsDefinition.FieldIds.RoomSubCategories); }
        }
        public GameTagGroupOntology BuildTagGroup
        {
            // Returns the Building Part group under field 41, which is separate from the Object
            // Type group even though both have Door, Window, Gate and Column tags, with different
            // values.
            get { return _GetGroup(TagsDefinition.FieldIds.BuildCategories); }
        }
        #endregion

        /// <summary>
        /// Create game tags
        /// </summary>
        private void _CreateGameTags()
        {
            // Function Categories
            GameTagOntology 
                fAppliances = new GameTagOntology(FieldIds.FunctionCategories, 0x2, "Geräte", "Appliances"),
                fElectronics = new GameTagOntology(FieldIds.FunctionCategories, 0x4, "Elektronik", "Electronics"),
                fEntertainment = new GameTagOntology(FieldIds.FunctionCategories, 0x8, "Unterhaltung und Hobbies", "Entertainment"),
                fLighting = new GameTagOntology(FieldIds.FunctionCategories, 0x20, "Beleuchtung", "Lighting"),
                fPlumbing = new GameTagOntology(FieldIds.FunctionCategories, 0x40, "Sanitär", "Plumbing"),
                fDecor = new GameTagOntology(FieldIds.FunctionCategories, 0x80, "Deko", "Decor"),
                fKids = new GameTagOntology(FieldIds.FunctionCategories, 0x100, "Kinderentwicklung", "Kids"),
                fStorage = new GameTagOntology(FieldIds.FunctionCategories, 0x200, "Schränke", "Storage"),
                fComfort = new GameTagOntology(FieldIds.FunctionCategories, 0x800, "Komfort", "Comfort"),
                fSurface = new GameTagOntology(FieldIds.FunctionCategories, 0x1000, "Oberflächen", "Surfaces"),
                fVehicles = new GameTagOntology(FieldIds.FunctionCategories, 0x2000, "Fahrzeuge", "Vehicles"),
                fPets = new GameTagOntology(FieldIds.FunctionCategories, 0x4000, "Haustiere", "Pets"),
                fShowStage= new GameTagOntology(FieldIds.FunctionCategories, 0x8000, "Showbühne", "Show Stage");


            // Room Categories
            GameTagOntology
                rLivingRoom = new GameTagOntology(FieldIds.RoomCategories, 0x2, "Wohnzimmer", "Living room"),
                rDiningRoom = new GameTagOntology(FieldIds.RoomCategories, 0x4, "Esszimmer", "Dining room"),
                rKitchen = new GameTagOntology(FieldIds.RoomCategories, 0x8, "Küche", "Kitchen"),
                rNursery = new GameTagOntology(FieldIds.RoomCategories, 0x10, "Kinderzimmer", "Nursery"),
                rBathroom = new GameTagOntology(FieldIds.RoomCategories, 0x20, "Badezimmer", "Bathroom"),
                rBedroom = new GameTagOntology(FieldIds.RoomCategories, 0x40, "Schlafzimmer", "Bedroom"),
                rStudy = new GameTagOntology(FieldIds.RoomCategories, 0x80, "Arbeitszimmer", "Study"),
                rOutside = new GameTagOntology(FieldIds.RoomCategories, 0x100, "Draussen", "Outside"),
                rCommunityLot = new GameTagOntology(FieldIds.RoomCategories, 0x200, "Gemeinschaftsgrundstück", "Community lot"),
                rResidentialLot = new GameTagOntology(FieldIds.RoomCategories, 0x400, "Wohngrundstück", "Residential lot"),
                rSwimmingpool = new GameTagOntology(FieldIds.RoomCategories, 0x800, "Schwimmbad", "Swimming Pool"),
                rFountain = new GameTagOntology(FieldIds.RoomCategories, 0x1000, "Brunnen", "Fountain");
            

            // Lookups scan the ten groups in this order. Tag constructors take the field id, the
            // value, the German label, the English label and then optional parent tags, while
            // group constructors take English first. The f and r locals exist before the list so
            // that subcategory tags can name them as parents. Within each field every value is a
            // single bit except in Clothing Type, and each field's tags sit in one group only,
            // which lets _GetGroup map a field to a single group. Clothing Type is the only group
            // given false as its last argument.
            _tags = new ObservableCollection<GameTagGroupOntology>
            {
                new GameTagGroupOntology(FieldIds.FunctionCategories, "Function", "Funktion", new ObservableCollection<GameTagOntology>
                {
                    fAppliances,
                    fComfort,
                    fDecor,
                    fElectronics,
                    fEntertainment,
                    fKids,
                    fLighting,
                    fPlumbing,
                    fSurface,
                    fStorage,
                    fVehicles,
                    fPets,
                    fShowStage,
                }, true),

                new GameTagGroupOntology(FieldIds.FunctionSubCategories, "Subfunction", "Subfunktion", new ObservableCollection<GameTagOntology>
                {
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x0002, "Verschiedenes", "Misc", fAppliances),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x0004, "Kleine Geräte", "Appliances Small", fAppliances),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x0008, "Grosse Geräte", "Appliances Large", fAppliances),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x0080, "Fernseher", "TV",fElectronics),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x0100, "Elektronik", "Misc", fElectronics),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x0400, "Audio", "Audio", fElectronics),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x0800, "Computer", "Computer", fElectronics),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x1000, "Hobbies und Fähigkeiten", "Hobbies and skills", fEntertainment),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x4000, "Wohnzimmerstühle", "Living chairs", fComfort),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x8000, "Pferde", "Horses", fPets),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x20000, "Partys", "Parties", fEntertainment),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x40000, "Verschiedenes", "Misc", fEntertainment),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x80000, "Deckenlampen", "Ceiling lights", fLighting),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x100000, "Stehlampen", "Floor lamps", fLighting),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x200000, "Tischlampen", "Table lamps", fLighting),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x400000, "Wandlampen", "Wall lamps", fLighting),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x800000, "Aussenbeleuchtung", "Outdoor lamps", fLighting),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x1000000, "Klubsessel", "Lounge chairs", fComfort),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x2000000, "Becken", "Sinks", fPlumbing),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x4000000, "Toiletten", "Toilets", fPlumbing),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x8000000, "Duschen und Wannen", "Showers and tubs", fPlumbing),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x10000000, "Dekor", "Misc",fDecor),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x20000000, "Skulpturen", "sculptures", fDecor),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x40000000, "Gemälde", "Wall art", fDecor),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x80000000, "Pflanzen", "Plants", fDecor),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x100000000, "Spiegel", "Mirrors", fDecor),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x200000000, "Hunde", "Dogs", fPets),
                    new GameTagOntology(FieldIds.FunctionSubCategories, (ulong)FunctionSubCatValues.BuyDebug, "BuyDebug", "BuyDebug"),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x800000000, "Bücherschränke", "Bookshelves", fStorage),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x2000000000, "Kommoden", "Dressers", fStorage),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x4000000000, "Esszimmerstühle", "Dining chairs", fComfort),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x8000000000, "Sofas und Zweisitzer", "Sofas", fComfort),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x10000000000, "Komfort", "Misc", fComfort),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x20000000000, "Dachdekoration", "Roof decoration", fDecor),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x40000000000, "Betten", "Beds", fComfort),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x100000000000, "Kaffeetische", "Coffee tables", fSurface),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x200000000000, "Theken", "Counters", fSurface),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x400000000000, "Schreibtische", "Desks", fSurface),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x800000000000, "Beistelltische", "End tables", fSurface),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x1000000000000, "Esstische", "Dining tables", fSurface),   
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x2000000000000, "Nützliche Objekte", "Kids furniture", fKids),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x4000000000000, "Spielzeug für Kleinkinder", "Toys", fKids),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x8000000000000, "Autos", "Cars", fVehicles),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x10000000000000, "Fahrräder", "Bicylces", fVehicles),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x20000000000000, "Schränke", "Cabinets", fSurface),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x40000000000000, "Vorhänge und Gardinen", "Window decoration", fDecor),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x80000000000000, "Verschiedenes", "Misc", fKids),         
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x100000000000000, "Verschiedenes", "Misc", fLighting),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x400000000000000, "Verschiedenes", "Misc", fStorage),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x800000000000000, "Verschiedenes", "Misc", fSurface),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x1000000000000000, "Verschiedenes", "Misc", fVehicles),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x2000000000000000, "Teppiche", "Rugs", fDecor),
                    new GameTagOntology(FieldIds.FunctionSubCategories, 0x4000000000000000, "Katzen", "Cats", fPets),
                    new GameTagOntology(FieldIds.FunctionSubCategories2, 0x0002, "Effekte und Beleuchtung", "FX and lights"),
                    new GameTagOntology(FieldIds.FunctionSubCategories2, 0x0004, "Requisiten", "Props"),
                    new GameTagOntology(FieldIds.FunctionSubCategories2, 0x0008, "Bühne", "Misc"),

                }, true),
                new GameTagGroupOntology(FieldIds.RoomCategories, "Room Type", "Zimmerart", new ObservableCollection<GameTagOntology>
                {
                    rLivingRoom,
                    rDiningRoom, 
                    rKitchen, 
                    rNursery,
                    rBathroom,    
                    rBedroom,
                    rStudy,
                    rOutside,
                    rCommunityLot,
                    rResidentialLot,
                    rSwimmingpool,
                    rFountain,
                }, true),

                new GameTagGroupOntology(FieldIds.RoomSubCategories, "Room Sub Category", "Zimmerunterart", new ObservableCollection<GameTagOntology>
                {
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000002, "Spühlmaschinen", "Dishwasher", rKitchen),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000004, "Kleine Geräte", "Small appliance", rKitchen),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000008, "Kühlschränke", "Refridgerator", rKitchen),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000010, "Mülleimer", "Disposal", rKitchen),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000020, "Alarmanlagen", "Alarm", rLivingRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000040, "Telefon", "Phone", rKitchen, rBedroom, rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000080, "Fernseher", "TV", rLivingRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000100, "Alarmanlage", "Smoke alarm", rKitchen),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000400, "Audio", "Audio", rLivingRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000000800, "Computer", "Computer", rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000001000, "Hobbies & Fähigkeiten", "Hobbies & Skills", rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000002000, "Aktivitäten im Haus", "Indoor activities", rStudy),

                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000004000, "Wohnzimmerstühle", "Living chair", rLivingRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000008000, "Schreibtischstühle", "Desk chair", rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000010000, "Herde", "Stove", rKitchen),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000020000, "Draussen kochen", "Outdook cooking", rOutside),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000040000, "Outdook-Aktivitäten", "Outdoor activity", rOutside),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000080000, "Deckenlampen", "Ceiling light", rBathroom, rBedroom, rDiningRoom, rNursery, rKitchen, rLivingRoom, rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000100000, "Stehlampen", "Floor lamp", rBathroom, rBedroom, rDiningRoom, rNursery, rKitchen, rLivingRoom, rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000200000, "Tischlampen", "Table lamp", rBathroom, rBedroom, rDiningRoom, rNursery, rKitchen, rLivingRoom, rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000400000, "Wandlampen", "Wall lamp", rBathroom, rBedroom, rDiningRoom, rNursery, rKitchen, rLivingRoom, rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000000800000, "Aussenbeleuchtung", "Outdoor light", rOutside),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000001000000, "Duschen", "Shower", rBathroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000002000000, "Becken", "Sink", rBathroom, rKitchen),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000004000000, "Toiletten", "Toilet", rBathroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000008000000, "Wannen", "Tub", rBathroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000010000000, "Akzente", "Accents", rBathroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000020000000, "Gartendeko", "Lawn ornament", rOutside),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000040000000, "Bilder und Poster", "Wall decoration", rBedroom, rLivingRoom, rDiningRoom, rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000080000000, "Pflanzen", "Plants", rLivingRoom, rDiningRoom, rBedroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000100000000, "Spiegel", "Mirrors", rBathroom, rBedroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000200000000, "Videospiele", "Video games", rLivingRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000400000000, "Bilder und Poster", "Wall decoration", rNursery),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000000800000000, "Bücherregale", "Bookshelves", rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000001000000000, "Schränke", "Cabinets", rKitchen),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000002000000000, "Kommoden", "Dressers", rBedroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000004000000000, "Esszimmerstühle", "Dining chairs", rDiningRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000008000000000, "Sofa und Zweisitzer", "Sofa and Loveseats", rLivingRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000010000000000, "Gartenstühle", "Outdoor seating", rOutside),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000020000000000, "Dachdekoration", "Roof decorations", rOutside),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000040000000000, "Betten", "Beds", rBedroom, rNursery),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000080000000000, "Barhocker", "Bar stools", rDiningRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000100000000000, "Kaffeetische", "Coffee tables", rLivingRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000200000000000, "Theken", "Counters", rKitchen, rBathroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000400000000000, "Schreibtische", "Desks", rStudy),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0000800000000000, "Beistelltische", "End tables", rBedroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0001000000000000, "Esstische", "Dining tables", rDiningRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0002000000000000, "Möbel", "Furniture", rNursery),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0004000000000000, "Spielzeug", "Toy", rNursery),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0008000000000000, "Transport", "Transport", rOutside),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0010000000000000, "Bars", "Bars", rDiningRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0020000000000000, "Uhren", "Clocks", rBedroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0040000000000000, "Vorhänge und Gardinen", "Curtains and Blinds", rDiningRoom, rBathroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0080000000000000, "Deko für Kinder", "Kids decoration", rNursery),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0100000000000000, "Verschiedene Dekos", "Misc decoration", rDiningRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0200000000000000, "Teppiche", "Rugs", rLivingRoom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0400000000000000, "Wäsche", "Laundry", rBathroom),
                 new GameTagOntology(FieldIds.RoomSubCategories, 0x0800000000000000, "Haustiere", "Pet essentials", rKitchen, rNursery, rDiningRoom),
                }, true),

                // Object 
                new GameTagGroupOntology(FieldIds.ObjectTypes, "Object Type", "Objekttyp", new ObservableCollection<GameTagOntology>
                {
                    new GameTagOntology(FieldIds.ObjectTypes, 8, "Türe", "Door"),
                    new GameTagOntology(FieldIds.ObjectTypes, 16, "Fenster", "Window"),
                    new GameTagOntology(FieldIds.ObjectTypes, 32, "Tor", "Gate"),
                    new GameTagOntology(FieldIds.ObjectTypes, 2048, "Feuerstelle", "Fireplace"),
                    new GameTagOntology(FieldIds.ObjectTypes, 4096, "Kamin", "Chimney"),
                    new GameTagOntology(FieldIds.ObjectTypes, 8192, "Flora", "Flora"),
                    new GameTagOntology(FieldIds.ObjectTypes, 16384, "Säule", "Column"),
                    new GameTagOntology(FieldIds.ObjectTypes, 0x100000, "Garagentor", "Garage door"),
                    new GameTagOntology(FieldIds.ObjectTypes, (ulong)ObjectTypeValues.Mailbox, "Briefkasten", "Mailbox"),
                    new GameTagOntology(FieldIds.ObjectTypes, (ulong)ObjectTypeValues.ShellDoor, "Shell door", "Shell door"),
                    new GameTagOntology(FieldIds.ObjectTypes2, 0x00000001, "Wendeltreppe", "Spiral staircase"),
                    new GameTagOntology(FieldIds.ObjectTypes2, 0x00000040, "Teppich", "Rug"),
                }, true),
                new GameTagGroupOntology(FieldIds.BuildCategories, "Building Part", "Gebäudeteil", new ObservableCollection<GameTagOntology>
                {
                    new GameTagOntology(FieldIds.BuildCategories, 0x2, "Tür", "Door"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x4, "Fenster", "Window"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x8, "Tor", "Gate"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x10, "Säule", "Column"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x20, "Gemeinschaftsobjekte", "Community Objects - Building"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x40, "Cheminee", "Fireplace"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x100, "Bogen", "Arch"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x200, "Blume", "Flower"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x400, "Gebüsch", "Shrub"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x800, "Baum", "Tree"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x2000, "Stein", "Rock"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x4000, "Rohbau", "Shell"),
                    new GameTagOntology(FieldIds.BuildCategories, 0x8000, "Gemeinschaftsobjekte - verschiedenes", "Community Objects - misc"),
                }, true),
                //  Clothing vs Category
                new GameTagGroupOntology(FieldIds.ClothingCategories,"Clothing Category", "Kleiderkategorie", new ObservableCollection<GameTagOntology>
                {
                    new GameTagOntology(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Naked, "Nackt", "Naked"),
                    new GameTagOntology(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Everyday, "Alltag", "Everyday"),
                    new GameTagOntology(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Formalwear, "Abendbekleidung", "Formalwear"),
                    new GameTagOntology(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Sleepwear, "Pyjamas", "Sleepwear"),
                    new GameTagOntology(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Swimwear, "Schwimmen", "Swimwear"),
                    new GameTagOntology(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Athletic, "Sport", "Athletic"),
                    new GameTagOntology(FieldIds.ClothingCategories, 0x00000040, "Angesengt", "Singed"),
                    new GameTagOntology(FieldIds.ClothingCategories, 0x00000080, "Kampfkunst", "Martial arts"),
                    new GameTagOntology(FieldIds.ClothingCategories, (ulong)ClothingCategoryValues.Career, "Beruf", "Career"),	
                    new GameTagOntology(FieldIds.ClothingCategories, 0x00040000, "Aussenbekleidung", "Outerwear"),
                    new GameTagOntology(FieldIds.ClothingCategories, 0x00100000, "Umstandsmode", "Maternity"),
                    new GameTagOntology(FieldIds.ClothingCategories, 0x00200000, "zufällig", "random"),
                    new GameTagOntology(FieldIds.ClothingCategories, 0x00400000, "Hut", "Hat"),
                    new GameTagOntology(FieldIds.ClothingCategories, 0x00800000, "Freizügig", "Revealing"),
                    new GameTagOntology(FieldIds.ClothingCategories, 0x01000000, "In CAS nicht sichtbar", "Hidden in CAS"),
                }, true),
                // CAS general clothing body type 
                new GameTagGroupOntology(FieldIds.ClothingTypes, "Clothing Type", "Kleidungstyp", new ObservableCollection<GameTagOntology>
                {
                    new GameTagOntology(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Hair, "Haar", "Hair"),
                    new GameTagOntology(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Body, "Anzug", "Body"),
                    new GameTagOntology(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Top, "Top", "Top"),
                    new GameTagOntology(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Bottom, "Bottom", "Bottom"),
                    new GameTagOntology(FieldIds.ClothingTypes, (ulong)ClothingTypesValues.Shoes, "Schuhe", "Shoes"),
                }, false),
                // Some subs
                new GameTagGroupOntology(FieldIds.Genders, "Gender", "Geschlecht", new ObservableCollection<GameTagOntology>
                {
                    new GameTagOntology(FieldIds.Genders, (ulong)GenderByteValues.Male, "Männer", "male"),
                    new GameTagOntology(FieldIds.Genders, (ulong)GenderByteValues.Female, "Frauen", "female"),
                }, true),
                new GameTagGroupOntology(FieldIds.Ages, "Age Group", "Altersgruppe", new ObservableCollection<GameTagOntology>
                {
                    new GameTagOntology(FieldIds.Ages, (ulong)AgeByteValues.Baby, "Baby", "Baby"),
                    new GameTagOntology(FieldIds.Ages, (ulong)AgeByteValues.Toddler, "Kleinkind", "Toddler"),
                    new GameTagOntology(FieldIds.Ages, (ulong)AgeByteValues.Kid, "Kind", "Child"),
                    new GameTagOntology(FieldIds.Ages, (ulong)AgeByteValues.Teen, "Teen", "Teen"),
                    new GameTagOntology(FieldIds.Ages, (ulong)AgeByteValues.YoundAdult, "Junge Erwachsene", "Young adult"),
                    new GameTagOntology(FieldIds.Ages, (ulong)AgeByteValues.Adult, "Erwachsene", "Adult"),
                    new GameTagOntology(FieldIds.Ages, (ulong)AgeByteValues.Elder, "Senior", "Elder"),
                }, true),
            };
        }

    }
}
