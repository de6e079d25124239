/*
 * Equality comparer for Uri keys that compares, ordinally and after safe unescaping, only the
 * scheme, host, port, path and query selected by UriComponents.HttpRequestUrl.
 */
namespace BestHTTP.Caching
{
    using System;
    using System.Collections.Generic;

    public sealed class UriComparer : IEqualityComparer<Uri>
    {
        public bool Equals(Uri x, Uri y)
        {
            return (Uri.Compare(x, y, UriComponents.HttpRequestUrl, UriFormat.SafeUnescaped, StringComparison.Ordinal) == 0);
        }

        public int GetHashCode(Uri uri)
        {
            return uri.ToString().GetHashCode();
        }
    }
}
