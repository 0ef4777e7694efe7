/*
 * Projects albums into grid rows.
 */
using System.Linq;
using Chinook.Core.Repository;

namespace Chinook.Web.Models.Album
{
    public class AlbumGridViewModelBuilder : IAlbumGridViewModelBuilder
    {
        private readonly IRepository<Core.Domain.Album> _albumRepository;

        public AlbumGridViewModelBuilder(IRepository<Core.Domain.Album> albumRepository)
        {
            _albumRepository = albumRepository;
        }

        public IQueryable<AlbumGridItemViewModel> Build()
        {
            // The projection stays IQueryable, so a.Artist.Name becomes a database join rather
            // than loading each artist.
            return _albumRepository.GetAll()
                .Select(a => new AlbumGridItemViewModel { AlbumId = a.AlbumId, Title = a.Title, ArtistName = a.Artist.Name });
        }
    }
}
