/*
 * Holds the inventory data for one article: rating, ownership, note, giver and amount paid, each
 * of which may be null. Each setter raises the full original-property notification, so mediators
 * and dirty tracking see every edit. InventoryFor links back to the article, and CanBeOwned is
 * true only when that article is an item.
 */
using System;

namespace GalreLia.ModelLayer.Inventory
{
    public class InventoryRecord : BaseObject
    {
        public InventoryRecord( long id )
            : base( id )
        {
            
        }

        private System.Nullable<long> _rating;
        private System.Nullable<bool> _own;
        private string _note;
        private string _giftedBy;
        private System.Nullable<double> _amountPaid;

        /// <summary>
        /// Assigns through the setters in a fixed order, so one call raises notifications for
        /// Rating, Note, Own, GiftedBy with UserPays, and then AmountPaid.
        /// </summary>
        public void setAll( System.Nullable<long> rating, string note, System.Nullable<bool> own, string giftedBy, System.Nullable<double> paidPrice )
        {
            Rating = rating;
            Note = note;
            Own = own;
            GiftedBy = giftedBy;
            AmountPaid = paidPrice;
        }

        public System.Nullable<long> Rating
        {
            get { return _rating; }
            set { _rating = value; _OriginalPropertyChanged( "Rating" ); }
        }

        public System.Nullable<bool> Own
        {
            get { return _own; }
            set { _own = value; _OriginalPropertyChanged( "Own" ); }
        }

        public string Note
        {
            get { return _note; }
            set { _note = value; _OriginalPropertyChanged( "Note" ); }
        }

        public string GiftedBy
        {
            get { return _giftedBy; }
            // UserPays is computed from _giftedBy, so its derived notification must follow every
            // GiftedBy change.
            set { _giftedBy = value; _OriginalPropertyChanged( "GiftedBy" ); _DerivedPropertyChanged( "UserPays" ); }
        }

        /// <summary>
        /// The user pays for what nobody gifted.
        /// </summary>
        public bool UserPays
        {
            // Null or empty counts as not gifted: "" gives true, any non-empty name gives false.
            get { return string.IsNullOrEmpty( _giftedBy ); }
        }

        public System.Nullable<double> AmountPaid
        {
            get { return _amountPaid; }
            set { _amountPaid = value; _OriginalPropertyChanged( "AmountPaid" ); }
        }

        /// <summary>
        /// Plain auto-property: assigning it raises no notification, including none for CanBeOwned.
        /// </summary>
        public BaseObject InventoryFor { get; set; }

        /// <summary>
        /// Only items are owned one by one; sets and compilations are owned through their items.
        /// </summary>
        public bool CanBeOwned
        {
            // False when InventoryFor is null or any type other than ItemArticle.
            get { return InventoryFor is GalreLia.ModelLayer.Articles.ItemArticle; }
        }
    }
}
