/*
 * Wraps the context's DbSet for one entity type. Add and Delete only mark the change, and nothing
 * reaches the database until the shared context saves.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Chinook.Core.Repository;

namespace Chinook.Infrastructure.Repository
{
    public class Repository<T> : IRepository<T> where T : class
    {
        private readonly DbSet<T> _set;

        public Repository(ChinookContext context)
        {
            _set = context.Set<T>();
        }

        public T FirstOrDefault(Expression<Func<T, bool>> predicate)
        {
            return _set.FirstOrDefault(predicate);
        }

        public IQueryable<T> GetAll()
        {
            // The set goes back unexecuted, so a caller's Where or Select is translated into SQL.
            return _set;
        }

        public void Add(T entity)
        {
            _set.Add(entity);
        }

        public void Delete(T entity)
        {
            _set.Remove(entity);
        }
    }
}
