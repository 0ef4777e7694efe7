/*
 * Looks up, saves and deletes albums through an injected repository, unit of work and
 * validation-error collection. Saving checks the artist, adds albums that have no id and then
 * commits. Deleting commits directly. Both return the same error collection, and its count decides
 * whether any write happens.
 */
using Chinook.Core.Domain;
using Chinook.Core.Helpers;
using Chinook.Core.Repository;
using Chinook.Core.Services;
using Chinook.Core.Validation;

namespace Chinook.Infrastructure.Services
{
    public class AlbumService : IAlbumService
    {
        private readonly IRepository<Album> _albumRepository = null;
        private readonly IUnitOfWork _unitOfWork = null;
        /// <summary>
        /// Injected once and never cleared here, so errors build up across calls on the same
        /// instance and block later saves and deletes.
        /// </summary>
        private readonly IValidationErrors _validationErrors = null;

        public AlbumService(IRepository<Album> albumRepository,
            IUnitOfWork unitOfWork,
            IValidationErrors validationErrors)
        {
            _albumRepository = albumRepository;
            _validationErrors = validationErrors;
            _unitOfWork = unitOfWork;
        }

        public Album GetAlbum(int albumId)
        {
            return _albumRepository.FirstOrDefault(i => i.AlbumId == albumId);
        }

        public IValidationErrors SaveAlbum(Album album)
        {
            return SaveAlbum(album, null);
        }

        public IValidationErrors SaveAlbum(Album album, string prefix)
        {
            prefix = string.IsNullOrWhiteSpace(prefix) ? "*" : prefix;

            album.ArtistId = DataHelper.ParseNullable(album.ArtistId, -1).Value;
            // An ArtistId below 1, such as the -1 fallback, means no artist was chosen.
            if (album.ArtistId < 1)
                _validationErrors.Add(new ValidationError("Album.ArtistId", "Please select an Artist."));

            if (_validationErrors.Count == 0)
            {
                // Only albums with an AlbumId below 1 are added as new. All others go straight to
                // the commit.
                if (album.AlbumId < 1)
                {
                    _albumRepository.Add(album);
                }

                _unitOfWork.Commit();
            }

            return _validationErrors;
        }

        public IValidationErrors DeleteAlbum(Album album)
        {
            if (_validationErrors.Count == 0)
            {
                _albumRepository.Delete(album);
                _unitOfWork.Commit();
            }

            return _validationErrors;
        }
    }
}
