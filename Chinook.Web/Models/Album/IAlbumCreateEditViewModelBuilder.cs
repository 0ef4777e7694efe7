/*
 * Contract for building album create view models, including one built from an existing domain
 * album.
 */
namespace Chinook.Web.Models.Album
{
    public interface IAlbumCreateEditViewModelBuilder : IViewModelBuilder<AlbumCreateViewModel>
    {
        AlbumCreateViewModel Create(Core.Domain.Album album);
    }
}
