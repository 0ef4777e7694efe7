/*
 * Drives AlbumController against the real database, posting forms the way a browser would. Each
 * controller comes from the configured container, and each result is checked through
 * TestDatabase's separate context.
 */
using System.Linq;
using System.Web.Mvc;
using Chinook.Web.Controllers;
using NUnit.Framework;
using StructureMap;

namespace Chinook.Web.Test.Controllers {
    [TestFixture]
    public class AlbumControllerFormTest {
        [SetUp]
        public void Setup() {
            // Each test starts from a freshly configured container.
            MvcApplication.ConfigureContainer();
        }

        /// <summary>A controller for one request, as the application's controller factory makes it.</summary>
        private static AlbumController Controller() {
            var controller = ObjectFactory.GetInstance<AlbumController>();
            // An empty ControllerContext is enough for TryUpdateModel and ModelState to work
            // outside a web request.
            controller.ControllerContext = new ControllerContext();
            return controller;
        }

        private static FormCollection Form(string title, string artistId) {
            // The keys carry the "Album." prefix that the controller's Save binds with.
            return new FormCollection { { "Album.Title", title }, { "Album.ArtistId", artistId } };
        }

        [Test]
        public void Album_Is_Created_Edited_And_Deleted_Through_The_Form() {
            Assert.IsInstanceOf<RedirectToRouteResult>(Controller().Create(Form("Form Test", "2")));
            // Single fails if the create stored no row or stored more than one with this title.
            var id = TestDatabase.AlbumsTitled("Form Test").Single().AlbumId;

            Assert.IsInstanceOf<RedirectToRouteResult>(Controller().Edit(id, Form("Form Test Changed", "2")));
            // An edit keeps the same AlbumId and changes only the stored title.
            Assert.AreEqual(id, TestDatabase.AlbumsTitled("Form Test Changed").Single().AlbumId);

            Controller().Delete(id);
            CollectionAssert.IsEmpty(TestDatabase.AlbumsTitled("Form Test Changed"));
        }

        /// <summary>
        /// An artist id of -1 and an empty title each give one error under its own key, and the
        /// form is shown again instead of a redirect.
        /// </summary>
        [TestCase("Form Rejected", "-1", "Album.ArtistId", "Please select an Artist.")]
        [TestCase("", "2", "Album.Title", "Title is Required.")]
        public void Rejected_Album_Shows_The_Message_And_Is_Not_Stored(string title, string artistId, string key, string message) {
            var count = TestDatabase.AlbumCount();
            var controller = Controller();

            Assert.IsInstanceOf<ViewResult>(controller.Create(Form(title, artistId)));
            Assert.AreEqual(message, controller.ModelState[key].Errors.Single().ErrorMessage);
            // The row count is unchanged, so nothing was saved.
            Assert.AreEqual(count, TestDatabase.AlbumCount());
        }
    }
}
