/*
 * Repeats the Index action test with Moq instead of Rhino Mocks, creating the mock and controller
 * inside the test so no state is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using NUnit.Framework;
using Chinook.Web.Models.Album;
using Chinook.Web.Controllers;

namespace Chinook.Web.Test.Controllers {
    [TestFixture]
    public class AlbumControllerTestMoq {
        [Test]
        public void Index_Action_Should_Fetch_Albums_From_ViewBuilder() {
            var gridViewModelBuilder = new Mock<IAlbumGridViewModelBuilder>();
            var controller = new AlbumController(gridViewModelBuilder.Object);
            var albums = new List<AlbumGridItemViewModel>();
            // The setup comes before Index runs, so the action gets this list as a queryable.
            gridViewModelBuilder.Setup(builder => builder.Build()).Returns(albums.AsQueryable());

            System.Web.Mvc.ActionResult result = controller.Index();

            // The messages name the failed expectation in the test output.
            Assert.IsInstanceOf(typeof(System.Web.Mvc.ViewResult), result, "Index() is not of type ViewResult");
            var view = (System.Web.Mvc.ViewResult)result;
            Assert.AreEqual(albums, view.ViewData.Model, "ViewBuilder result is not equal to ViewData.Model");
            gridViewModelBuilder.Verify();
        }
    }
}
