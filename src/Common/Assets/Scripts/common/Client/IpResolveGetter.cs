/*
 * Resolves the addresses of all server connections at once and reports them through an observable
 * that runs as a Unity coroutine. The coroutine yields one frame at a time until every lookup has
 * finished, then emits the filled list once and completes. If cancelled first, it stops without
 * emitting anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UniRx;

namespace SolreTec.Common.Internal.Client
{
    public class IpResolveGetter
    {
        // Appends to result, in the order of connections, each host that resolves; the others are left out.
        public IObservable<List<ServerAddressData>> SelectIps(List<ServerDataConnection> connections, List<ServerAddressData> result)
        {
            return Observable.FromCoroutine<List<ServerAddressData>>((observer, cancel) => Resolve(connections, result, observer, cancel));
        }

        private IEnumerator Resolve(List<ServerDataConnection> connections, List<ServerAddressData> result,
            IObserver<List<ServerAddressData>> observer, CancellationToken cancel)
        {
            // Every lookup starts here together, one per connection, so the wait lasts as long as
            // the slowest lookup, not the sum of all of them.
            var lookups = connections.Select(c => Dns.GetHostAddressesAsync(c.Address)).ToList();

            while (!lookups.All(l => l.IsCompleted))
            {
                if (cancel.IsCancellationRequested)
                {
                    yield break;
                }

                yield return null;
            }

            for (var i = 0; i < connections.Count; i++)
            {
                // A faulted or cancelled lookup is skipped, so a host that does not resolve is
                // dropped rather than failing the whole list.
                if (lookups[i].Status != TaskStatus.RanToCompletion)
                {
                    continue;
                }

                var addresses = lookups[i].Result;
                // IPv4 is preferred. A host with both an IPv6 and an IPv4 address gives the IPv4
                // one; with no IPv4 address, the first address is used; an empty address list is
                // skipped.
                var ip = addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses.FirstOrDefault();
                if (ip == null)
                {
                    continue;
                }

                result.Add(new ServerAddressData
                {
                    Data = connections[i],
                    Ip = ip.ToString()
                });
            }

            // Emits the same list the caller passed in, with any entries it already held kept in
            // front.
            observer.OnNext(result);
            observer.OnCompleted();
        }
    }
}
