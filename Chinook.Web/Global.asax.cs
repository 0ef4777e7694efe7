/*
 * Sets up the StructureMap container, the MVC controller factory and routing at start-up. At the
 * end of each request it disposes the request-scoped objects, such as the shared context. The
 * container is configured before the factory uses it.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Chinook.Infrastructure.Repository;
using Chinook.Infrastructure.Services;
using Chinook.Web.Models.Album;
using StructureMap;

namespace Chinook.Web
{
    public class MvcApplication : HttpApplication
    {
        /// <summary>
        /// Also called by tests. Initialize replaces any earlier configuration, so repeated calls
        /// start clean.
        /// </summary>
        public static void ConfigureContainer()
        {
            ObjectFactory.Initialize(x =>
            {
                x.AddRegistry<ServicesRegistry>();
                x.AddRegistry<RepositoryRegistry>();
                x.For<IAlbumGridViewModelBuilder>().Use<AlbumGridViewModelBuilder>();
                x.For<IAlbumCreateEditViewModelBuilder>().Use<AlbumCreateEditViewModelBuilder>();
            });
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // With no path, the request goes to Album/Index, and id may be left out.
            routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Album", action = "Index", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {
            ConfigureContainer();
            ControllerBuilder.Current.SetControllerFactory(new StructureMapControllerFactory());
            RegisterRoutes(RouteTable.Routes);
        }

        protected void Application_EndRequest()
        {
            // Without this, a request's ChinookContext would stay undisposed after the request.
            ObjectFactory.ReleaseAndDisposeAllHttpScopedObjects();
        }

        private class StructureMapControllerFactory : DefaultControllerFactory
        {
            protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType)
            {
                // A null type means no controller matched, so the base factory gives its not-found
                // response.
                return controllerType == null
                    ? base.GetControllerInstance(requestContext, controllerType)
                    : (IController)ObjectFactory.GetInstance(controllerType);
            }
        }
    }
}
