/*
 * Gives a generic create, read, update and delete layer over any entity type of LocalDbContext,
 * with each call aimed at one tenant's database. Every public method first runs SetContext, which
 * builds a new context from the tenant's connection string and sets its command timeout, so the
 * context given to the constructor is replaced before any data is touched. Most methods wrap their
 * work in NLogger exception entries, and many add start and end entries gated by per-tenant and
 * per-user switches. GetAll, the Get overloads and GetWithFilter return queries that run when
 * enumerated; the write methods save at once.
 */
using eService.Data.Common;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Data.Local
{
    /// <summary>
    /// T must be an entity type mapped in LocalDbContext, since every method reaches it through
    /// _context.Set&lt;T&gt;().
    /// </summary>
    public class GenericRepository<T> where T : class
    {
        /// <summary>
        /// SetContext reassigns this on every call, so it holds the context built by the latest
        /// call on this instance. Queries returned earlier stay bound to the context they were
        /// built on.
        /// </summary>
        protected LocalDbContext _context;
        /// <summary>
        /// Shared by all methods of the instance and kept between calls; the exception handlers
        /// rebuild it only when it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Written as the source value of every log entry from this class.
        /// </summary>
        private string source = "DAL";
        /// <summary>
        /// Receives the row count from the shorter Get overloads, which pass it as their out
        /// argument and do not return it.
        /// </summary>
        private int totalCount;

        /// <summary>
        /// Every method calls SetContext before using _context, so this stored context is replaced
        /// before any query runs.
        /// </summary>
        public GenericRepository(LocalDbContext context)
        {
            try
            {
                _context = context;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up the tenant's connection string through TenantHelper and builds MySQL-provider
        /// options for the configured MariaDB version. It assigns a new LocalDbContext to _context,
        /// then sets its command timeout. A failure in the tenant lookup or context creation is
        /// rethrown to the calling method.
        /// </summary>
        private void SetContext(string tenantCode)
        {
            try
            {
                var _tenantData = new TenantData();
                var _tenantConnectionString = TenantHelper.Instance.GetTenantData(tenantCode).eServicePlusConnString;

                DbContextOptionsBuilder<LocalDbContext> _dbContextOptionsBuilder = new DbContextOptionsBuilder<LocalDbContext>();
                _dbContextOptionsBuilder.UseMySql(_tenantConnectionString, ConnectionSetting.MariaDbVersion);

                var context = new LocalDbContext(_dbContextOptionsBuilder.Options);

                _context = context;

                try
                {
                    // LocalRepository is handed the freshly built tenant context, not the one
                    // passed to the constructor.
                    LocalRepository _localRepository = new LocalRepository(_context);

                    // The setting's Value goes through Convert.ToInt32 and SetCommandTimeout takes
                    // seconds, so a stored "120" gives a 120-second timeout.
                    _context.Database.SetCommandTimeout(Convert.ToInt32(_localRepository.GetAppConfigDetails("ConnectionTimeOut", tenantCode, string.Empty).Value));
                }
                catch
                {
                    // Any exception while reading or converting the setting, such as non-numeric
                    // text, falls back to 3000 seconds instead of failing the call.
                    _context.Database.SetCommandTimeout(3000);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the whole DbSet of the new context without running a query. Rows are fetched and
        /// tracked only when the caller enumerates the result, so database errors at that point
        /// arise outside this method's catch.
        /// </summary>
        public IEnumerable<T> GetAll(string tenantCode, string currentUser)
        {
            IEnumerable<T> t;
            try
            {
                // Start and end entries are written only when repository logging is on for the
                // tenant's api log type and user tracing is on for this user. Both checks run on
                // every call, before the context is built.
                bool isLogCalled = (NLogger.CheckEnableRepositoryNLog(tenantCode, NLogType.api.ToString()) && (NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON) == true));
                if (isLogCalled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser });
                    // The logged name comes from reflection on the running method; the generic
                    // class yields a name such as "GenericRepository`1.GetAll".
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                SetContext(tenantCode);
                t = _context.Set<T>();
                if (isLogCalled) { NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", ""); }
            }
            catch (Exception e)
            {
                // Exception logging has its own switch, independent of isLogCalled, so failures
                // can be logged even when start and end entries are off.
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    // When a start entry was written, methodInput already holds this call's
                    // arguments and is reused; otherwise they are serialized here.
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                // A bare throw rethrows with the original stack trace, so callers see where the
                // failure really arose.
                throw;
            }
            return t;
        }

        /// <summary>
        /// Delegates to the paged overload with no sort, filter or paging, so the result is every
        /// row in no fixed order. That overload runs one COUNT query, whose result lands in the
        /// totalCount field.
        /// </summary>
        public IEnumerable<T> Get(string tenantCode, string currentUser)
        {
            IEnumerable<T> t;
            try
            {
                bool isLogCalled = (NLogger.CheckEnableRepositoryNLog(tenantCode, NLogType.api.ToString()) && (NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON) == true));
                if (isLogCalled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                t = Get(tenantCode, currentUser, null, out totalCount, null, null, null);
                if (isLogCalled) { NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", ""); }
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
            return t;
        }

        /// <summary>
        /// Filtered read with exception logging only, and no start or end entries. A null filter
        /// returns all rows, like the two-argument overload.
        /// </summary>
        public IEnumerable<T> Get(string tenantCode, string currentUser, System.Linq.Expressions.Expression<System.Func<T, bool>> filter = null)
        {
            try
            {
                return Get(tenantCode, currentUser, null, out totalCount, filter, null, null);
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser, filter }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
        }

        /// <summary>
        /// Builds the query in the order filter, count, sort, skip, take. The count runs
        /// immediately as a separate query, while the returned page runs only when the caller
        /// enumerates it.
        /// </summary>
        public IEnumerable<T> Get(string tenantCode, string currentUser, SortExpression<T> sortExpressions, out int totalCount, System.Linq.Expressions.Expression<System.Func<T, bool>> filter = null, int? pageNumber = null, int? pageSize = null)
        {
            IQueryable<T> query;
            try
            {
                SetContext(tenantCode);
                query = _context.Set<T>();
                if (filter != null)
                {
                    query = query.Where(filter);
                }

                // Counted before Skip and Take, so a caller can derive page counts: with 45
                // matching rows and pageSize 20, totalCount is 45 for whatever page is requested.
                totalCount = query.Count();

                // Ordering happens only when a sort is given and neither page value is 0. With a
                // null sort, the page is skipped to in no fixed order.
                if (sortExpressions != null && pageNumber != 0 && pageSize != 0)
                {
                    // pageNumber != 0 is also true when pageNumber is null, so a sort given with
                    // no paging values orders the full result and skips nothing.
                    IOrderedQueryable<T> orderedQuery = null;
                    // Only Ascending selects OrderBy; Descending selects OrderByDescending.
                    if (sortExpressions.SortDirection == System.ComponentModel.ListSortDirection.Ascending)
                    {
                        orderedQuery = query.OrderBy(sortExpressions.SortBy);
                    }
                    else
                    {
                        orderedQuery = query.OrderByDescending(sortExpressions.SortBy);
                    }
                    if (pageNumber.HasValue)
                    {
                        // Pages are numbered from 1: pageNumber 3 with pageSize 20 skips (3 - 1) *
                        // 20 = 40 rows, and page 1 skips none.
                        query = orderedQuery.Skip((pageNumber.Value - 1) * pageSize.Value);
                    }
                    else
                    {
                        // With no page number the ordered query is kept whole; a pageSize alone
                        // still limits it below.
                        query = orderedQuery;
                    }
                }
                else if (pageNumber.HasValue && pageNumber != 0 && pageSize != null && pageSize != 0)
                {
                    // Unsorted paging needs both values present and nonzero, and the order of rows
                    // across pages is then left to the database.
                    query = query.Skip((pageNumber.Value - 1) * pageSize.Value);
                }
                if (pageSize != null && pageSize != 0)
                {
                    // Take applies whenever pageSize is set and nonzero, with or without a page
                    // number, so pageSize 20 alone returns the first 20 rows.
                    query = query.Take(pageSize.Value);
                }
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    // totalCount = 0 inside the array both assigns the out parameter and supplies
                    // the logged value.
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser, sortExpressions, totalCount = 0, filter, pageNumber, pageSize }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
            return query;
        }

        /// <summary>
        /// Like the filtered Get, but AsNoTracking leaves the returned entities untracked, so edits
        /// to them are not picked up by a SaveChanges on this context. No count, sort or paging is
        /// applied, and only exceptions are logged.
        /// </summary>
        public IEnumerable<T> GetWithFilter(string tenantCode, string currentUser, System.Linq.Expressions.Expression<System.Func<T, bool>> filter = null)
        {
            IQueryable<T> query;
            try
            {
                SetContext(tenantCode);
                query = _context.Set<T>().AsNoTracking();
                if (filter != null)
                {
                    query = query.Where(filter);
                }                
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { tenantCode, currentUser, filter }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
            return query;
        }

        /// <summary>
        /// Counts every row at once with no filter, try block or logging, so any failure, including
        /// one from SetContext, goes straight to the caller.
        /// </summary>
        public int GetCount(string tenantCode)
        {
            SetContext(tenantCode);
            return _context.Set<T>().Count();
        }

        /// <summary>
        /// Find looks up by primary key, so T needs a single key of type int. Returns null when no
        /// row has that id.
        /// </summary>
        public T GetbyId(int id, string tenantCode, string currentUser)
        {
            T t;
            try
            {
                bool isLogCalled = (NLogger.CheckEnableRepositoryNLog(tenantCode, NLogType.api.ToString()) && (NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON) == true));
                if (isLogCalled) 
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { id, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }                
                SetContext(tenantCode);
                // The context was just created and tracks nothing, so Find always goes to the
                // database.
                t = _context.Set<T>().Find(id);
                if (isLogCalled) { NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", ""); }
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { id, tenantCode, currentUser }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
            return t;
        }

        /// <summary>
        /// Runs the query immediately and loads every row of T into a list, with no filter or
        /// logging.
        /// </summary>
        public List<T> GetData(T t, string tenantCode)
        {
            try
            {
                SetContext(tenantCode);
                return _context.Set<T>().ToList();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds the entity and saves at once. SaveChanges writes any store-generated values, such
        /// as a generated key, back into t, and the same instance is returned.
        /// </summary>
        public T Insert(T t, string tenantCode, string currentUser)
        {
            try
            {
                bool isLogCalled = (NLogger.CheckEnableRepositoryNLog(tenantCode, NLogType.api.ToString()) && (NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON) == true));
                if (isLogCalled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { t, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                SetContext(tenantCode);
                _context.Set<T>().Add(t);
                _context.SaveChanges();
                if (isLogCalled) { NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", ""); }
                return t;
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { t, tenantCode, currentUser }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
        }

        /// <summary>
        /// Copies t's property values onto the tracked row chosen by the id argument, not by t's
        /// own key, and saves. Returns that tracked entity, or null when t is null or no row has
        /// that id; in both null cases nothing is saved.
        /// </summary>
        public T Update(T t, int id, string tenantCode, string currentUser)
        {
            T _db;
            try
            {                
                bool isLogCalled = (NLogger.CheckEnableRepositoryNLog(tenantCode, NLogType.api.ToString()) && (NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON) == true));
                if (isLogCalled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { t, id, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }                
                SetContext(tenantCode);
                // This check comes after SetContext, so a null t still causes a new context and a
                // timeout lookup.
                if (t == null) { return null; }
                _db = _context.Set<T>().Find(id);

                if (_db != null)
                {
                    // SetValues copies each property of t whose name matches onto the tracked
                    // entity and marks as modified only those whose values differ, so SaveChanges
                    // updates just the changed columns.
                    _context.Entry(_db).CurrentValues.SetValues(t);
                    _context.SaveChanges();
                }
                if (isLogCalled) { NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", ""); }
                return _db;
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { t, id, tenantCode, currentUser }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
        }

        /// <summary>
        /// Loads the row by id, removes it and saves in the same call.
        /// </summary>
        public void Delete(int id, string tenantCode, string currentUser)
        {
            try
            {
                T entity;
                bool isLogCalled = (NLogger.CheckEnableRepositoryNLog(tenantCode, NLogType.api.ToString()) && (NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON) == true));
                if (isLogCalled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { id, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }                
                SetContext(tenantCode);
                entity = _context.Set<T>().Find(id);
                // If no row has that id, entity is null and Remove rejects it, so the call ends in
                // the exception path, which logs and rethrows.
                _context.Set<T>().Remove(entity);
                _context.SaveChanges();
                if (isLogCalled) { NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", ""); }
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { id, tenantCode, currentUser }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
        }

        /// <summary>
        /// Adds every entity in the list and commits them with a single SaveChanges, so the inserts
        /// succeed or fail together. No logging is done.
        /// </summary>
        public List<T> InsertRange(List<T> t, string tenantCode)
        {
            try
            {
                SetContext(tenantCode);
                _context.Set<T>().AddRange(t);
                _context.SaveChanges();
                return t;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// RemoveRange attaches untracked entities and marks them deleted, so the items can come
        /// from another context and need only their keys set. One SaveChanges deletes them all
        /// together.
        /// </summary>
        public List<T> DeleteRange(List<T> t, string tenantCode)
        {
            try
            {
                SetContext(tenantCode);
                _context.Set<T>().RemoveRange(t);
                _context.SaveChanges();
                return t;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// DbContext.UpdateRange attaches each entity as Modified, so every property is written,
        /// not only changed ones. An entity whose generated key is still unset is marked Added
        /// instead and inserted. One SaveChanges commits the whole list.
        /// </summary>
        public List<T> UpdateRange(List<T> t, string tenantCode, string currentUser)
        {
            try
            {
                bool isLogCalled = (NLogger.CheckEnableRepositoryNLog(tenantCode, NLogType.api.ToString()) && (NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON) == true));
                if (isLogCalled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { t, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }                
                SetContext(tenantCode);
                _context.UpdateRange(t);
                _context.SaveChanges();
                if (isLogCalled) { NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", ""); }
                return t;
            }
            catch (Exception e)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, NLogType.api.ToString()))
                {
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { t, tenantCode, currentUser }); }
                    string version = NLogger.GetSerializedData(e, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(e.Message), Convert.ToString(e.StackTrace), version);
                }
                throw;
            }
        }
    }
}
