/*
 * Empty artist service class, bound to IArtistService by the registry, with no members.
 */
using Chinook.Core.Domain;
using Chinook.Core.Helpers;
using Chinook.Core.Repository;
using Chinook.Core.Services;
using Chinook.Core.Validation;

namespace Chinook.Infrastructure.Services
{
    public class ArtistService : IArtistService
    {
    }
}
