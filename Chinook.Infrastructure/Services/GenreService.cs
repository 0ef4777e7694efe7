/*
 * Empty genre service class, bound to IGenreService by the registry.
 */
using Chinook.Core.Services;

namespace Chinook.Infrastructure.Services
{
    public class GenreService : IGenreService
    {
    }
}
