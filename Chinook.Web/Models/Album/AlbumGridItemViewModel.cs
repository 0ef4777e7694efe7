/*
 * One flattened grid row: the album and its artist's name.
 */
namespace Chinook.Web.Models.Album
{
    public class AlbumGridItemViewModel
    {
        public int AlbumId { get; set; }

        public string Title { get; set; }

        public string ArtistName { get; set; }
    }
}
