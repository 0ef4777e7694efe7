/*
 * Checks the container wiring and the album grid against stored data.
 */
using System.Linq;
using System.Web.Mvc;
using Chinook.Infrastructure.Services;
using Chinook.Web.Controllers;
using Chinook.Web.Models.Album;
using NUnit.Framework;
using StructureMap;

namespace Chinook.Web.Test {
    [TestFixture]
    public class MvcApplicationTest {
        [SetUp]
        public void Setup() {
            MvcApplication.ConfigureContainer();
        }

        [Test]
        public void Container_Resolves_Each_Service_And_The_Controller() {
            var services = typeof(ServicesRegistry).Assembly.GetTypes()
                .Where(t => t.Namespace == typeof(ServicesRegistry).Namespace && t.Name.EndsWith("Service")).ToList();
            // Exactly ten classes named "...Service" are expected in the services namespace.
            Assert.AreEqual(10, services.Count);
            foreach (var service in services) {
                // Each one must resolve through its single interface to an instance of that class.
                Assert.IsInstanceOf(service, ObjectFactory.GetInstance(service.GetInterfaces().Single()));
            }
            Assert.IsNotNull(ObjectFactory.GetInstance<AlbumController>());
        }

        [Test]
        public void Index_Shows_The_Stored_Albums_With_Their_Artists() {
            var view = (ViewResult)ObjectFactory.GetInstance<AlbumController>().Index();

            var albums = ((IQueryable<AlbumGridItemViewModel>)view.ViewData.Model).ToList();
            // The stored data must include "Low Tide" by "The Quiet Rivers", joined through the
            // album's artist.
            Assert.IsTrue(albums.Any(a => a.Title == "Low Tide" && a.ArtistName == "The Quiet Rivers"));
        }
    }
}
