/*
 * Web game client contract. Request returns an observable of module responses for a module and
 * slug, while Update receives a float time value.
 */
using System;
using SolreTec.Internal.Proto.GalleNo;

namespace SolreTec.WebInternal {
    public interface IWebGameClient {
        IObservable<PWebModuleResponse> Request(PWebModuleRequest gameRequest, string gameModule, string gameSlug);
        void Update(float time);

        void Dispose();
        void ResetConnect();
        void DisposeGameModules();
    }
}
