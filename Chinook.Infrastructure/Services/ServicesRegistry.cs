/*
 * Maps each service contract to its concrete class, so StructureMap can build the right service
 * whenever a contract is requested. The constructor sets up every mapping at once. A contract left
 * out here cannot be resolved by the container.
 */
using Chinook.Core.Services;
using StructureMap.Configuration.DSL;

namespace Chinook.Infrastructure.Services
{
    public class ServicesRegistry : Registry
    {
        public ServicesRegistry()
        {
            For<IAlbumService>().Use<AlbumService>();
            For<IArtistService>().Use<ArtistService>();
            For<ICustomerService>().Use<CustomerService>();
            For<IEmployeeService>().Use<EmployeeService>();
            For<IGenreService>().Use<GenreService>();
            For<IInvoiceService>().Use<InvoiceService>();
            For<IInvoiceLineService>().Use<InvoiceLineService>();
            For<IMediaTypeService>().Use<MediaTypeService>();
            For<IPlaylistService>().Use<PlaylistService>();
            For<ITrackService>().Use<TrackService>();
        }
    }
}
