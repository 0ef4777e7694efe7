/*
 * Tests, with a Rhino Mocks stub, that the album controller's Index action returns a view whose
 * model is what the grid view model builder builds.
 */
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using Chinook.Web.Models.Album;
using Chinook.Web.Controllers;
using Rhino.Mocks;

namespace Chinook.Web.Test.Controllers {
    [TestFixture]
    public class AlbumControllerTest {
        private IAlbumGridViewModelBuilder _gridViewModelBuilder;
        private AlbumController _controller;

        /// <summary>
        /// Runs once for the whole fixture, so every test in it shares one stub and one controller.
        /// </summary>
        [TestFixtureSetUp]
        public void Setup() {
            _gridViewModelBuilder = MockRepository.GenerateStub<IAlbumGridViewModelBuilder>();
            _controller = new AlbumController(_gridViewModelBuilder);
        }

        [Test]
        public void Index_Action_Should_Fetch_Albums_From_ViewBuilder() {
            var albums = new List<AlbumGridItemViewModel>();
            // Build is stubbed before Index is called, so the action receives this empty list as a
            // queryable.
            _gridViewModelBuilder.Stub(x => x.Build()).Return(albums.AsQueryable());

            var result = _controller.Index();
            Assert.IsInstanceOf(typeof(System.Web.Mvc.ViewResult), result);
            var view = (System.Web.Mvc.ViewResult)result;
            Assert.AreEqual(albums, view.ViewData.Model);
        }
    }
}
