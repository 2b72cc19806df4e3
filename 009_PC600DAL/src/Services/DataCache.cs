/*
 * Keeps one in-memory List<T> per element type, each registered under a table name by Create,
 * which must run before AddItem or GetCache for that type. m_cacheList maps types to their lists
 * and m_tableMap maps table names to types, so a cache can be cleared by type or by table name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PC600.DAL.Services
{
    internal class DataCache
    {
        private Dictionary<Type, Object> m_cacheList = new Dictionary<Type, Object>();
        private Dictionary<string, Type> m_tableMap = new Dictionary<string, Type>();

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the type or the table name is already
        /// registered; a duplicate table name leaves the type already added to m_cacheList.
        /// </summary>
        public List<T> Create<T>(string tableName)
        {
            List<T> list = new List<T>();
            m_cacheList.Add(typeof(T), list);
            m_tableMap.Add(tableName, typeof(T));
            return list;
        }

        public void AddItem<T>(T item)
        {
            List<T> list = GetCache<T>();
            list.Add(item);
            return;
        }

        public void ClearCache<T>()
        {
            try
            {
                List<T> list;
                lock (m_cacheList)
                {
                    // A type that was never created yields null and nothing is cleared; any
                    // exception is swallowed by the empty catch.
                    list = m_cacheList.Where(c => c.Key.Equals(typeof(T)))
                                .Select(c => c.Value as List<T>)
                                .FirstOrDefault();

                    if (list != null)
                    {
                        list.Clear();
                    }
                }
            }
            catch
            {
            }
        }

        public List<T> GetCache<T>()
        {
            // The indexer throws KeyNotFoundException when Create<T> was never called for T.
            List<T> returnList =  m_cacheList[typeof(T)] as List<T>;
            if (returnList == null)
            {
                throw new Exception();
            }
            return returnList;
        }

        private Object GetCache(Type t)
        {
            Object returnList =  m_cacheList[t];
            if (returnList == null)
            {
                throw new Exception();
            }
            return returnList;
        }

        public void ClearCache(string tableName)
        {
            if (m_tableMap.ContainsKey(tableName))
            {
                Type t = m_tableMap[tableName];
                Object l = m_cacheList[t];
                // The element type is known only at run time here, so Clear is found by reflection
                // on the stored list; unknown table names are ignored.
                MethodInfo clearMethod = l.GetType().GetMethod("Clear", BindingFlags.Instance | BindingFlags.Public);
                clearMethod.Invoke(l, null);
            }
        }

    }
}
