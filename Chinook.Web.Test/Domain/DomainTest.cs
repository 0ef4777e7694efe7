/*
 * Checks that domain links stay in step on both sides: album and artist, track with album, genre
 * and media type, playlist and track, and invoice line and track. It also checks that a
 * FixupCollection ignores a duplicate.
 */
using Chinook.Core.Domain;
using NUnit.Framework;

namespace Chinook.Web.Test.Domain {
    [TestFixture]
    public class DomainTest {
        [Test]
        public void Album_Follows_Its_Artist() {
            var first = new Artist { ArtistId = 1 };
            var second = new Artist { ArtistId = 2 };
            var album = new Album { Artist = first };

            // Moving an album takes it out of the first artist's Albums, adds it to the second's,
            // and copies the new ArtistId.
            album.Artist = second;
            CollectionAssert.DoesNotContain(first.Albums, album);
            CollectionAssert.Contains(second.Albums, album);
            Assert.AreEqual(2, album.ArtistId);

            // Setting ArtistId to an id that does not match drops the Artist reference and its
            // collection entry.
            album.ArtistId = 3;
            Assert.IsNull(album.Artist);
            CollectionAssert.DoesNotContain(second.Albums, album);
        }

        [Test]
        public void Track_Removed_From_A_Collection_Loses_Its_Link() {
            var album = new Album { AlbumId = 1 };
            var genre = new Genre { GenreId = 2 };
            var mediaType = new MediaType { MediaTypeId = 3 };
            var track = new Track();
            album.Tracks.Add(track);
            genre.Tracks.Add(track);
            mediaType.Tracks.Add(track);
            Assert.AreEqual(1, track.AlbumId);
            Assert.AreEqual(2, track.GenreId);

            album.Tracks.Remove(track);
            genre.Tracks.Remove(track);
            mediaType.Tracks.Remove(track);
            // Removal clears AlbumId and GenreId.
            Assert.IsNull(track.AlbumId);
            Assert.IsNull(track.GenreId);
            Assert.IsNull(track.MediaType);
            // For media type, removal clears only the reference, and MediaTypeId keeps 3.
            Assert.AreEqual(3, track.MediaTypeId);
        }

        [Test]
        public void Playlist_And_Invoice_Line_Show_On_Both_Sides() {
            var playlist = new Playlist();
            var track = new Track();
            playlist.Tracks.Add(track);
            CollectionAssert.Contains(track.Playlists, playlist);
            track.Playlists.Remove(playlist);
            CollectionAssert.IsEmpty(playlist.Tracks);

            var line = new InvoiceLine();
            track.InvoiceLines.Add(line);
            // Adding a line to a track's InvoiceLines sets the line's Track.
            Assert.AreSame(track, line.Track);
        }

        [Test]
        public void FixupCollection_Ignores_A_Duplicate() {
            var tracks = new FixupCollection<Track>();
            var track = new Track();
            tracks.Add(track);
            tracks.Add(track);
            Assert.AreEqual(1, tracks.Count);
        }
    }
}
