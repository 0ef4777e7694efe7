using System.Collections.Generic;
using System.Linq;
using Chinook.Core.Domain;
using Chinook.Infrastructure.Repository;

namespace Chinook.Web.Test {
    /// <summary>
    /// Reads what is stored, through a context of its own, so nothing cached by the container's
    /// context is taken for a stored row.
    /// </summary>
    public static class TestDatabase {
        public static List<Album> AlbumsTitled(string title) {
            using (var db = new ChinookContext()) {
                return db.Set<Album>().AsNoTracking().Where(a => a.Title == title).ToList();
            }
        }

        public static int AlbumCount() {
            using (var db = new ChinookContext()) {
                return db.Set<Album>().Count();
            }
        }
    }
}
