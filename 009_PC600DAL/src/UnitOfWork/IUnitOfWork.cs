/*
 * Contract for staging inserts, updates and deletes of T, then either Commit, which returns a
 * bool, or Rollback.
 */
namespace PC600.DAL.UnitOfWork
{
    interface IUnitOfWork<T>
    {
        void Insert(T item);
        void Update(T item);
        void Delete(T item);
        bool Commit();
        void Rollback();
    }
}
