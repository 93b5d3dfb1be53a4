using System;
using System.ServiceModel;

namespace Elrarel.Utcms.Services
{
    /// <summary>
    /// A static WCF client that has faulted would fail every later call: it is aborted and replaced before the next one.
    /// </summary>
    internal static class FaultedClients
    {
        private static readonly object clientLock = new object();

        internal static T Renew<T>(ref T client, Func<T> create) where T : ICommunicationObject
        {
            // Only a Faulted client is replaced. The lock stops two callers from each aborting and
            // recreating the same shared client.
            lock (clientLock)
            {
                if (client.State == CommunicationState.Faulted)
                {
                    client.Abort();
                    client = create();
                }
                return client;
            }
        }
    }
}
