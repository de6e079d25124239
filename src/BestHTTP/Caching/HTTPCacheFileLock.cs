/*
 * Hands out one shared lock object per Uri, so callers can use lock to serialize work on the same
 * cache entry. Every read and write of the static dictionary is guarded by SyncRoot.
 */
namespace BestHTTP.Caching
{
    using System;
    using System.Collections.Generic;

    internal sealed class HTTPCacheFileLock
    {
        private static Dictionary<Uri, object> FileLocks = new Dictionary<Uri, object>();
        private static object SyncRoot = new object();

        /// <summary>
        /// Creates and stores the object on the first request. Later calls with an equal Uri get
        /// the same instance until Remove or Clear drops it.
        /// </summary>
        internal static object Acquire(Uri uri)
        {
            object obj;
            lock (SyncRoot)
            {
                if (!FileLocks.TryGetValue(uri, out obj))
                {
                    FileLocks.Add(uri, obj = new object());
                }
            }
            return obj;
        }

        internal static void Clear()
        {
            lock (SyncRoot)
            {
                FileLocks.Clear();
            }
        }

        internal static void Remove(Uri uri)
        {
            lock (SyncRoot)
            {
                if (FileLocks.ContainsKey(uri))
                {
                    FileLocks.Remove(uri);
                }
            }
        }
    }
}
