/*
 * Maps the data contracts to their Entity Framework classes. The repositories and the unit of work
 * of one web request (or, outside the web, of one thread) share one context, so a commit saves
 * what the repositories changed.
 */
using Chinook.Core.Repository;
using Chinook.Core.Validation;
using StructureMap.Configuration.DSL;

namespace Chinook.Infrastructure.Repository
{
    public class RepositoryRegistry : Registry
    {
        public RepositoryRegistry()
        {
            For<ChinookContext>().HybridHttpOrThreadLocalScoped().Use<ChinookContext>();
            For(typeof(IRepository<>)).Use(typeof(Repository<>));
            For<IUnitOfWork>().Use<UnitOfWork>();
            For<IValidationErrors>().Use<ValidationErrors>();
        }
    }
}
