/*
 * Holds an album, its artist and its tracks, keeping both sides of each link in step. Changing
 * Artist runs FixupArtist, which moves the album from the old artist's Albums to the new artist's
 * and copies the artist's id into ArtistId. Changing ArtistId to an id the linked artist does not
 * have drops that artist. Tracks work as in the other catalogue classes, with FixupTracks setting
 * or clearing each track's Album.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace Chinook.Core.Domain
{
    [Serializable]
    [MetadataType(typeof(Metadata))]
    public class Album
    {
        public virtual int AlbumId { get; set; }

        public virtual string Title { get; set; }

        private int _artistId;
        public virtual int ArtistId
        {
            get
            {
                return _artistId;
            }
            set
            {
                if (_artistId != value)
                {
                    // Clearing Artist before storing the new id stops the object and the id from
                    // disagreeing. With Artist id 3, setting ArtistId to 5 sets Artist to null,
                    // which takes the album out of that artist's Albums, then stores 5. Setting 3
                    // keeps the artist.
                    if (Artist != null && Artist.ArtistId != value)
                    {
                        Artist = null;
                    }
                    _artistId = value;
                }
            }
        }

        private Artist _artist;
        public virtual Artist Artist
        {
            get
            {
                return _artist;
            }
            set
            {
                // The field is stored before FixupArtist runs so the fixup sees the new artist.
                // The reference check means assigning the same artist again does not repeat the
                // fixup.
                if (!ReferenceEquals(_artist, value))
                {
                    var previousValue = _artist;
                    _artist = value;
                    FixupArtist(previousValue);
                }
            }
        }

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

        private void FixupArtist(Artist previousValue)
        {
            // The Contains checks stop the album from being removed twice from, or added twice to,
            // an artist's Albums.
            if (previousValue != null && previousValue.Albums.Contains(this))
            {
                previousValue.Albums.Remove(this);
            }

            if (Artist != null)
            {
                if (!Artist.Albums.Contains(this))
                {
                    Artist.Albums.Add(this);
                }
                // Copying the id goes through the ArtistId setter, which then finds a matching
                // Artist and keeps it. Assigning an artist with id 7 to an album holding 0 leaves
                // ArtistId at 7. Setting Artist to null leaves ArtistId unchanged.
                if (ArtistId != Artist.ArtistId)
                {
                    ArtistId = Artist.ArtistId;
                }
            }
        }

        private void FixupTracks(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Track item in e.NewItems)
                {
                    item.Album = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Track item in e.OldItems)
                {
                    if (ReferenceEquals(item.Album, this))
                    {
                        item.Album = null;
                    }
                }
            }
        }


        internal class Metadata
        {
            [Display(Name = "Album Id")]
            [Required(ErrorMessage = "Album Id is Required.")]
            public virtual int AlbumId { get; set; }

            /// <summary>
            /// Title must be present and at most 160 characters long.
            /// </summary>
            [StringLength(160, ErrorMessage = "Title must be under 160 characters.")]
            [Display(Name = "Title")]
            [Required(ErrorMessage = "Title is Required.")]
            public virtual string Title { get; set; }

            [Required(ErrorMessage = "Artist Id is Required.")]
            [Display(Name = "Artist Id")]
            public virtual int ArtistId { get; set; }

            public virtual Artist Artist { get; set; }
            public virtual ICollection<Track> Tracks { get; set; }
        }
    }
}
