/*
 * Album operations. Save and delete return validation errors rather than throwing, and a prefix
 * sets the error keys.
 */
using Chinook.Core.Domain;
using Chinook.Core.Validation;

namespace Chinook.Core.Services
{
    public interface IAlbumService
    {
        Album GetAlbum(int albumId);
        IValidationErrors SaveAlbum(Album album);
        IValidationErrors SaveAlbum(Album album, string prefix);
        IValidationErrors DeleteAlbum(Album album);
    }
}
