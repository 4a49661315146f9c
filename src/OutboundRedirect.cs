/*
 * Builds the outbound redirect URL, escaping the id so that spaces or & stay inside the p query
 * value.
 */
using System;

namespace Extensions.SharedComponents
{
    public static class OutboundRedirect
    {
        public static Uri GetUri(string redirectId)
        {
            return new Uri("http://www.vendor-site.example/redirect/outbound/?p=" + Uri.EscapeDataString(redirectId));
        }
    }
}
