/*
 * Generic data access by entity type: find the first match for a predicate, query all rows, add,
 * or delete.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Chinook.Core.Repository
{
    public interface IRepository<T> where T : class
    {
        T FirstOrDefault(Expression<Func<T, bool>> predicate);
        IQueryable<T> GetAll();
        void Add(T entity);
        void Delete(T entity);
    }
}
