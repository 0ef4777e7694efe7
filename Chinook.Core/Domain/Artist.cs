/*
 * Holds an artist and its albums, keeping each album's Artist reference in step with the Albums
 * collection the way Genre keeps its Tracks. The nested Metadata class carries the validation and
 * display rules.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;

namespace Chinook.Core.Domain
{
    /// <summary>
    /// MetadataType makes the data-annotation validators read their rules from the nested Metadata
    /// class instead of from this class's own properties.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(Metadata))]
    public class Artist
    {
        public virtual int ArtistId { get; set; }

        public virtual string Name { get; set; }

        /// <summary>
        /// This is created on the first read of Albums, so a new Artist never hands out a null
        /// collection.
        /// </summary>
        private ICollection<Album> _albums;
        public virtual ICollection<Album> Albums
        {
            get
            {
                if (_albums == null)
                {
                    // Only a FixupCollection is hooked to FixupAlbums, and the hook is in place
                    // before anything can be added to it.
                    var newCollection = new FixupCollection<Album>();
                    newCollection.CollectionChanged += FixupAlbums;
                    _albums = newCollection;
                }
                return _albums;
            }
            set
            {
                if (!ReferenceEquals(_albums, value))
                {
                    // Unhooking the old collection stops it from changing album links after it is
                    // replaced. A value that is not a FixupCollection gets no handler, so adding
                    // to it leaves each album's Artist as it was.
                    var previousValue = _albums as FixupCollection<Album>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupAlbums;
                    }
                    _albums = value;
                    var newValue = value as FixupCollection<Album>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupAlbums;
                    }
                }
            }
        }

        /// <summary>
        /// Every added album is pointed at this artist. A removed album has its Artist cleared only
        /// while it still points here, so an album already moved to another artist keeps its new
        /// link.
        /// </summary>
        private void FixupAlbums(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Album item in e.NewItems)
                {
                    item.Artist = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Album item in e.OldItems)
                {
                    if (ReferenceEquals(item.Artist, this))
                    {
                        item.Artist = null;
                    }
                }
            }
        }


        internal class Metadata
        {
            [Required(ErrorMessage = "Artist Id is Required.")]
            [Display(Name = "Artist Id")]
            public virtual int ArtistId { get; set; }

            [Display(Name = "Name")]
            [StringLength(120, ErrorMessage = "Name must be under 120 characters.")]
            public virtual string Name { get; set; }

            public virtual ICollection<Album> Albums { get; set; }
        }
    }
}
