/*
 * Feeds the shared Edit view: the album plus the artist choices.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace Chinook.Web.Models.Album
{
    public class AlbumCreateViewModel
    {
        public Core.Domain.Album Album { get; set; }

        public IEnumerable<SelectListItem> Artists { get; set; }
    }
}
