/*
 * Builds the queryable album grid rows.
 */
using System.Linq;

namespace Chinook.Web.Models.Album
{
    public interface IAlbumGridViewModelBuilder : IViewModelBuilder<IQueryable<AlbumGridItemViewModel>>
    {
    }
}
