using System.Linq;
using System.Web.Mvc;
using Chinook.Core.Domain;
using Chinook.Core.Repository;

namespace Chinook.Web.Models.Album
{
    public class AlbumCreateEditViewModelBuilder : IAlbumCreateEditViewModelBuilder
    {
        private readonly IRepository<Artist> _artistRepository;

        public AlbumCreateEditViewModelBuilder(IRepository<Artist> artistRepository)
        {
            _artistRepository = artistRepository;
        }

        public AlbumCreateViewModel Build()
        {
            return Create(new Core.Domain.Album());
        }

        /// <summary>
        /// The list starts with an empty choice worth -1, the id that AlbumService reads as "no
        /// artist chosen"; the album's own artist is the one selected.
        /// </summary>
        public AlbumCreateViewModel Create(Core.Domain.Album album)
        {
            var artists = _artistRepository.GetAll().ToList()
                .Select(a => new SelectListItem { Value = a.ArtistId.ToString(), Text = a.Name, Selected = a.ArtistId == album.ArtistId });
            return new AlbumCreateViewModel
            {
                Album = album,
                Artists = new[] { new SelectListItem { Value = "-1", Text = "" } }.Concat(artists).ToList()
            };
        }
    }
}
