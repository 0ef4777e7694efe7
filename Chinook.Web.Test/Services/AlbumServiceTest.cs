/*
 * Exercises the album service against the database, through the container's wiring. The stored
 * state is checked with TestDatabase's separate context, so entities cached by the service's own
 * context are not mistaken for stored rows.
 */
using System.Linq;
using Chinook.Core.Domain;
using Chinook.Core.Services;
using NUnit.Framework;
using StructureMap;

namespace Chinook.Web.Test.Services {
    [TestFixture]
    public class AlbumServiceTest {
        private IAlbumService _service;

        [SetUp]
        public void Setup() {
            MvcApplication.ConfigureContainer();
            _service = ObjectFactory.GetInstance<IAlbumService>();
        }

        [Test]
        public void Album_Is_Saved_Found_Changed_And_Deleted() {
            var album = new Album { Title = "Service Test", ArtistId = 1 };
            Assert.AreEqual(0, _service.SaveAlbum(album).Count);
            // A successful save fills in AlbumId from the database.
            Assert.Greater(album.AlbumId, 0);

            var loaded = _service.GetAlbum(album.AlbumId);
            loaded.Title = "Service Test Changed";
            // The "Album" prefix only shapes error keys, so the save here behaves like the one
            // without it.
            _service.SaveAlbum(loaded, "Album");
            CollectionAssert.IsEmpty(TestDatabase.AlbumsTitled("Service Test"));
            Assert.AreEqual(album.AlbumId, TestDatabase.AlbumsTitled("Service Test Changed").Single().AlbumId);

            _service.DeleteAlbum(loaded);
            CollectionAssert.IsEmpty(TestDatabase.AlbumsTitled("Service Test Changed"));
        }

        [Test]
        public void Album_Without_Artist_Gives_An_Error_And_Is_Not_Stored() {
            // An album with no ArtistId set is rejected before storage, with its key given the
            // "Album." prefix by default.
            var errors = _service.SaveAlbum(new Album { Title = "No Artist Test" });

            var error = errors.Single();
            Assert.AreEqual("Album.ArtistId", error.Key);
            Assert.AreEqual("Please select an Artist.", error.Message);
            CollectionAssert.IsEmpty(TestDatabase.AlbumsTitled("No Artist Test"));
        }
    }
}
