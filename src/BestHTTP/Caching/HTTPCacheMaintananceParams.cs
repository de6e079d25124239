/*
 * Carries the DeleteOlder time span and the MaxCacheSize limit as read-only values fixed at
 * construction.
 */
namespace BestHTTP.Caching
{
    using System;

    public sealed class HTTPCacheMaintananceParams
    {
        public HTTPCacheMaintananceParams(TimeSpan deleteOlder, ulong maxCacheSize)
        {
            this.DeleteOlder = deleteOlder;
            this.MaxCacheSize = maxCacheSize;
        }

        public TimeSpan DeleteOlder { get; private set; }

        public ulong MaxCacheSize { get; private set; }
    }
}
