/*
 * Defines a track entity with scalar columns, three foreign-key ids paired with reference
 * properties (Album, Genre, MediaType), and two collections (InvoiceLines, Playlists) kept
 * consistent with the other side of each relationship. Setting a reference calls a Fixup method
 * that moves this track between the old and new target's Tracks and copies the target's key into
 * the id. Setting an id clears a reference whose key no longer matches. The shared _settingFK flag
 * marks that an id setter is running, so FixupAlbum and FixupGenre do not overwrite the id being
 * set with null.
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
    public class Track
    {
        #region Primitive Properties
    
        public virtual int TrackId
        {
            get;
            set;
        }
    
        public virtual string Name
        {
            get;
            set;
        }
    
        /// <summary>
        /// Example: with Album.AlbumId 3, setting AlbumId to 5 sets Album to null, FixupAlbum
        /// removes this track from that album's Tracks, skips nulling the id because _settingFK is
        /// true, and then _albumId becomes 5.
        /// </summary>
        public virtual Nullable<int> AlbumId
        {
            get { return _albumId; }
            set
            {
                try
                {
                    _settingFK = true;
                    // An unchanged value returns early and leaves Album alone, even when Album is
                    // loaded.
                    if (_albumId != value)
                    {
                        // Only a mismatched Album is cleared; when FixupAlbum sets this id from
                        // Album, the keys already match, so the reference stays.
                        if (Album != null && Album.AlbumId != value)
                        {
                            Album = null;
                        }
                        _albumId = value;
                    }
                }
                finally
                {
                    // The finally block resets the flag even if the Album setter throws; otherwise
                    // a later Album = null would wrongly keep the old id.
                    _settingFK = false;
                }
            }
        }
        private Nullable<int> _albumId;
    
        /// <summary>
        /// MediaTypeId is not nullable, so the FK setter always has a value; clearing a mismatched
        /// MediaType leaves the new id in place.
        /// </summary>
        public virtual int MediaTypeId
        {
            get { return _mediaTypeId; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_mediaTypeId != value)
                    {
                        if (MediaType != null && MediaType.MediaTypeId != value)
                        {
                            MediaType = null;
                        }
                        _mediaTypeId = value;
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        private int _mediaTypeId;
    
        /// <summary>
        /// Follows the same steps as AlbumId, with Genre and GenreId.
        /// </summary>
        public virtual Nullable<int> GenreId
        {
            get { return _genreId; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_genreId != value)
                    {
                        if (Genre != null && Genre.GenreId != value)
                        {
                            Genre = null;
                        }
                        _genreId = value;
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
        private Nullable<int> _genreId;
    
        public virtual string Composer
        {
            get;
            set;
        }
    
        public virtual int Milliseconds
        {
            get;
            set;
        }
    
        public virtual Nullable<int> Bytes
        {
            get;
            set;
        }
    
        public virtual decimal UnitPrice
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// A reference change first stores the new value, then calls FixupAlbum with the old one,
        /// so the fixup reads the new Album through the property and can detach the old one.
        /// </summary>
        public virtual Album Album
        {
            get { return _album; }
            set
            {
                // Assigning the same object does nothing, which also stops FixupAlbum from running
                // again when the album's own fixup sets this property back.
                if (!ReferenceEquals(_album, value))
                {
                    var previousValue = _album;
                    _album = value;
                    FixupAlbum(previousValue);
                }
            }
        }
        private Album _album;
    
        public virtual Genre Genre
        {
            get { return _genre; }
            set
            {
                if (!ReferenceEquals(_genre, value))
                {
                    var previousValue = _genre;
                    _genre = value;
                    FixupGenre(previousValue);
                }
            }
        }
        private Genre _genre;
    
        /// <summary>
        /// Same lazy-creation and rewiring rules as Playlist.Tracks, but here changes set
        /// InvoiceLine.Track.
        /// </summary>
        public virtual ICollection<InvoiceLine> InvoiceLines
        {
            get
            {
                if (_invoiceLines == null)
                {
                    var newCollection = new FixupCollection<InvoiceLine>();
                    newCollection.CollectionChanged += FixupInvoiceLines;
                    _invoiceLines = newCollection;
                }
                return _invoiceLines;
            }
            set
            {
                if (!ReferenceEquals(_invoiceLines, value))
                {
                    var previousValue = _invoiceLines as FixupCollection<InvoiceLine>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupInvoiceLines;
                    }
                    _invoiceLines = value;
                    var newValue = value as FixupCollection<InvoiceLine>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupInvoiceLines;
                    }
                }
            }
        }
        private ICollection<InvoiceLine> _invoiceLines;
    
        public virtual MediaType MediaType
        {
            get { return _mediaType; }
            set
            {
                if (!ReferenceEquals(_mediaType, value))
                {
                    var previousValue = _mediaType;
                    _mediaType = value;
                    FixupMediaType(previousValue);
                }
            }
        }
        private MediaType _mediaType;
    
        /// <summary>
        /// Mirror of Playlist.Tracks; FixupPlaylists keeps each playlist's Tracks matched with this
        /// collection.
        /// </summary>
        public virtual ICollection<Playlist> Playlists
        {
            get
            {
                if (_playlists == null)
                {
                    var newCollection = new FixupCollection<Playlist>();
                    newCollection.CollectionChanged += FixupPlaylists;
                    _playlists = newCollection;
                }
                return _playlists;
            }
            set
            {
                if (!ReferenceEquals(_playlists, value))
                {
                    var previousValue = _playlists as FixupCollection<Playlist>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupPlaylists;
                    }
                    _playlists = value;
                    var newValue = value as FixupCollection<Playlist>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupPlaylists;
                    }
                }
            }
        }
        private ICollection<Playlist> _playlists;

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Called after _album has changed. It removes this track from the previous album's Tracks,
        /// adds it to the new album's Tracks, and aligns AlbumId. The Contains checks stop repeat
        /// inserts when the album's collection calls back.
        /// </summary>
        private void FixupAlbum(Album previousValue)
        {
            if (previousValue != null && previousValue.Tracks.Contains(this))
            {
                previousValue.Tracks.Remove(this);
            }
    
            if (Album != null)
            {
                if (!Album.Tracks.Contains(this))
                {
                    Album.Tracks.Add(this);
                }
                // Example: assigning an album with AlbumId 7 calls the AlbumId setter with 7; that
                // setter sees Album.AlbumId equal to 7, so it keeps the reference.
                if (AlbumId != Album.AlbumId)
                {
                    AlbumId = Album.AlbumId;
                }
            }
            else if (!_settingFK)
            {
                // Reached when Album is set to null directly, which also clears the id; when the
                // AlbumId setter caused the null, _settingFK is true and its new id is kept.
                AlbumId = null;
            }
        }
    
        private void FixupGenre(Genre previousValue)
        {
            if (previousValue != null && previousValue.Tracks.Contains(this))
            {
                previousValue.Tracks.Remove(this);
            }
    
            if (Genre != null)
            {
                if (!Genre.Tracks.Contains(this))
                {
                    Genre.Tracks.Add(this);
                }
                if (GenreId != Genre.GenreId)
                {
                    GenreId = Genre.GenreId;
                }
            }
            else if (!_settingFK)
            {
                GenreId = null;
            }
        }
    
        /// <summary>
        /// Unlike FixupAlbum and FixupGenre, there is no branch for a null MediaType, so clearing
        /// the reference leaves MediaTypeId unchanged.
        /// </summary>
        private void FixupMediaType(MediaType previousValue)
        {
            if (previousValue != null && previousValue.Tracks.Contains(this))
            {
                previousValue.Tracks.Remove(this);
            }
    
            if (MediaType != null)
            {
                if (!MediaType.Tracks.Contains(this))
                {
                    MediaType.Tracks.Add(this);
                }
                if (MediaTypeId != MediaType.MediaTypeId)
                {
                    MediaTypeId = MediaType.MediaTypeId;
                }
            }
        }
    
        /// <summary>
        /// Every added line is pointed at this track, whatever track it referred to before.
        /// </summary>
        private void FixupInvoiceLines(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (InvoiceLine item in e.NewItems)
                {
                    item.Track = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (InvoiceLine item in e.OldItems)
                {
                    // A removed line is only detached if it still refers to this track, so a line
                    // already moved to another track keeps that track.
                    if (ReferenceEquals(item.Track, this))
                    {
                        item.Track = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Mirror of Playlist.FixupTracks. Example: adding playlist P here triggers this handler,
        /// which adds this track to P.Tracks; P's handler then finds this playlist already in
        /// Playlists and stops.
        /// </summary>
        private void FixupPlaylists(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Playlist item in e.NewItems)
                {
                    if (!item.Tracks.Contains(this))
                    {
                        item.Tracks.Add(this);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Playlist item in e.OldItems)
                {
                    if (item.Tracks.Contains(this))
                    {
                        item.Tracks.Remove(this);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Shared by all three FK setters; it is true only while one of them runs and is read by
        /// FixupAlbum and FixupGenre to decide whether to null the id.
        /// </summary>
        private bool _settingFK = false;

        /// <summary>
        /// Linked by MetadataType; the length limits and required rules are applied only by code
        /// that reads these annotations.
        /// </summary>
        internal class Metadata
        {
            [Required(ErrorMessage = "Track Id is Required.")]
            [Display(Name = "Track Id")]
            public virtual int TrackId { get; set; }

            [StringLength(200, ErrorMessage = "Name must be under 200 characters.")]
            [Required(ErrorMessage = "Name is Required.")]
            [Display(Name = "Name")]
            public virtual string Name { get; set; }

            [Display(Name = "Album Id")]
            public virtual Nullable<int> AlbumId { get; set; }

            [Display(Name = "Media Type Id")]
            [Required(ErrorMessage = "Media Type Id is Required.")]
            public virtual int MediaTypeId { get; set; }

            [Display(Name = "Genre Id")]
            public virtual Nullable<int> GenreId { get; set; }

            [Display(Name = "Composer")]
            [StringLength(220, ErrorMessage = "Composer must be under 220 characters.")]
            public virtual string Composer { get; set; }

            [Display(Name = "Milliseconds")]
            [Required(ErrorMessage = "Milliseconds is Required.")]
            public virtual int Milliseconds { get; set; }

            [Display(Name = "Bytes")]
            public virtual Nullable<int> Bytes { get; set; }

            [Required(ErrorMessage = "Unit Price is Required.")]
            [Display(Name = "Unit Price")]
            public virtual decimal UnitPrice { get; set; }
            public virtual Album Album { get; set; }
            public virtual Genre Genre { get; set; }
            public virtual ICollection<InvoiceLine> InvoiceLines { get; set; }
            public virtual MediaType MediaType { get; set; }
            public virtual ICollection<Playlist> Playlists { get; set; }
        }
    }
}
