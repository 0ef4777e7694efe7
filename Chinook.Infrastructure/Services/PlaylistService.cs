/*
 * Empty playlist service class, bound to IPlaylistService by the registry.
 */
using Chinook.Core.Services;

namespace Chinook.Infrastructure.Services
{
    public class PlaylistService : IPlaylistService
    {
    }
}
