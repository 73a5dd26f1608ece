// Stand-in for UniRx's CompositeDisposable, Disposable and DisposableExtensions.AddTo, over
// System.Reactive's disposables.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class CompositeDisposable : ICollection<IDisposable>, IDisposable
    {
        private readonly System.Reactive.Disposables.CompositeDisposable _disposables = new System.Reactive.Disposables.CompositeDisposable();

        public int Count => _disposables.Count;

        public bool IsReadOnly => false;

        public void Add(IDisposable item) => _disposables.Add(item);

        public bool Remove(IDisposable item) => _disposables.Remove(item);

        public void Clear() => _disposables.Clear();

        public bool Contains(IDisposable item) => _disposables.Contains(item);

        public void CopyTo(IDisposable[] array, int arrayIndex) => _disposables.CopyTo(array, arrayIndex);

        public IEnumerator<IDisposable> GetEnumerator() => _disposables.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose() => _disposables.Dispose();
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = System.Reactive.Disposables.Disposable.Empty;
    }

    public static class DisposableExtensions
    {
        /// <summary>
        /// Checks neither argument for null, unlike UniRx, which throws ArgumentNullException for a
        /// null disposable or container; here a null container fails with NullReferenceException.
        /// </summary>
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
    }
}
