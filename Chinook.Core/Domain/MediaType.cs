/*
 * Holds a media type and its tracks, keeping each track's MediaType reference in step with the
 * Tracks collection. The Tracks getter builds an observable collection on first read and hooks
 * FixupTracks to its change events. The setter moves that hook when the collection is replaced.
 * The nested Metadata class carries the validation and display rules.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;

namespace Chinook.Core.Domain
{
    /// <summary>
    /// MetadataType makes DataAnnotations read the nested Metadata class's attributes for the
    /// same-named properties here.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(Metadata))]
    public class MediaType
    {
        public virtual int MediaTypeId { get; set; }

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
                // Assigning the same collection again does nothing. A collection that is not a
                // FixupCollection gets no handler, so its changes touch no track. A null value
                // makes the getter build a fresh collection on the next read.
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

        private void FixupTracks(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Track item in e.NewItems)
                {
                    item.MediaType = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Track item in e.OldItems)
                {
                    // Clears the link only if the track still points here, so a track already
                    // moved to another media type keeps its new one.
                    if (ReferenceEquals(item.MediaType, this))
                    {
                        item.MediaType = null;
                    }
                }
            }
        }


        internal class Metadata
        {
            [Required(ErrorMessage = "Media Type Id is Required.")]
            [Display(Name = "Media Type Id")]
            public virtual int MediaTypeId { get; set; }

            [StringLength(120, ErrorMessage = "Name must be under 120 characters.")]
            [Display(Name = "Name")]
            public virtual string Name { get; set; }

            public virtual ICollection<Track> Tracks { get; set; }
        }
    }
}
