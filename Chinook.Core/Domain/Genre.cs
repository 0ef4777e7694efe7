/*
 * Holds a genre and its tracks, keeping each track's Genre reference in step with the Tracks
 * collection. Reading Tracks first creates an observable collection wired to FixupTracks. That
 * handler sets the Genre of added tracks and clears it on removed ones. Replacing the collection
 * moves that wiring, and validation and display rules live in the nested Metadata class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;

namespace Chinook.Core.Domain
{
    [Serializable]
    [MetadataType(typeof(Metadata))]
    public class Genre
    {
        public virtual int GenreId { get; set; }

        public virtual string Name { get; set; }

        private ICollection<Track> _tracks;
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

        /// <summary>
        /// Runs on each collection change; an event carrying neither new nor old items changes no
        /// track.
        /// </summary>
        private void FixupTracks(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Track item in e.NewItems)
                {
                    item.Genre = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Track item in e.OldItems)
                {
                    // Removed tracks lose their Genre only when it is still this genre, leaving a
                    // track already reassigned elsewhere untouched.
                    if (ReferenceEquals(item.Genre, this))
                    {
                        item.Genre = null;
                    }
                }
            }
        }


        internal class Metadata
        {
            [Required(ErrorMessage = "Genre Id is Required.")]
            [Display(Name = "Genre Id")]
            public virtual int GenreId { get; set; }

            /// <summary>
            /// Limits Name to at most 120 characters; null passes, since no Required attribute is
            /// set on it.
            /// </summary>
            [Display(Name = "Name")]
            [StringLength(120, ErrorMessage = "Name must be under 120 characters.")]
            public virtual string Name { get; set; }

            public virtual ICollection<Track> Tracks { get; set; }
        }
    }
}
