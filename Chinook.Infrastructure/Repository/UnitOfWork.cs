/*
 * Commits by saving the context that the repositories of the same scope share.
 */
using Chinook.Core.Repository;

namespace Chinook.Infrastructure.Repository
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly ChinookContext _context;

        public UnitOfWork(ChinookContext context)
        {
            _context = context;
        }

        public void Commit()
        {
            _context.SaveChanges();
        }
    }
}
