/*
 * Defines a playlist entity whose Tracks collection is kept in step with each track's Playlists
 * collection, so the many-to-many link shows from both sides. When Tracks holds a FixupCollection,
 * its CollectionChanged events run FixupTracks, which adds this playlist to, or removes it from,
 * each affected track's Playlists. Track.FixupPlaylists does the same in the other direction, and
 * the Contains checks on both sides end the exchange after one round. The nested Metadata class
 * carries the display names and validation rules that MetadataType links to these properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace Chinook.Core.Domain
{
    [Serializable]
    [MetadataType(typeof(Metadata))]
    public class Playlist
    {
        #region Primitive Properties
    
        public virtual int PlaylistId
        {
            get;
            set;
        }
    
        public virtual string Name
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// The getter creates an empty FixupCollection on first read, so callers never get null.
        /// The setter only wires FixupTracks when the new value is a FixupCollection; for other
        /// collection types, later changes are not mirrored.
        /// </summary>
        public virtual ICollection<Track> Tracks
        {
            get
            {
                if (_tracks == null)
                {
                    var newCollection = new FixupCollection<Track>();
                    newCollection.CollectionChanged += FixupTracks;
                    _tracks = newCollection;
                }
                return _tracks;
            }
            set
            {
                // Skipping the same instance keeps FixupTracks from being subscribed twice, which
                // would run it twice for every change.
                if (!ReferenceEquals(_tracks, value))
                {
                    var previousValue = _tracks as FixupCollection<Track>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupTracks;
                    }
                    _tracks = value;
                    var newValue = value as FixupCollection<Track>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupTracks;
                    }
                }
            }
        }
        private ICollection<Track> _tracks;

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Runs after the collection has already changed, so NewItems are in Tracks and OldItems
        /// are gone from it.
        /// </summary>
        private void FixupTracks(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Track item in e.NewItems)
                {
                    // Adding to item.Playlists runs Track.FixupPlaylists, which finds this track
                    // already in Tracks and stops, so the two handlers do not call each other
                    // without end.
                    if (!item.Playlists.Contains(this))
                    {
                        item.Playlists.Add(this);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Track item in e.OldItems)
                {
                    // For a track removed from Tracks, drops this playlist from its Playlists; the
                    // reverse handler then sees the track already absent and does nothing.
                    if (item.Playlists.Contains(this))
                    {
                        item.Playlists.Remove(this);
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// These attributes are only read by code that checks validation or display metadata; they
        /// do not change how Playlist itself behaves.
        /// </summary>
        internal class Metadata
        {
            [Display(Name = "Playlist Id")]
            [Required(ErrorMessage = "Playlist Id is Required.")]
            public virtual int PlaylistId { get; set; }

            [Display(Name = "Name")]
            [StringLength(120, ErrorMessage = "Name must be under 120 characters.")]
            public virtual string Name { get; set; }
            public virtual ICollection<Track> Tracks { get; set; }
        }
    }
}
