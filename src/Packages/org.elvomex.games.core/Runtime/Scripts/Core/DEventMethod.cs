/*
 * Void delegates that take one to six generic arguments. EventManager.Bind accepts each of them as
 * an event handler.
 */
namespace org.ElvoMex.Core
{
    public delegate void DEventMethod<A>(A a);

    public delegate void DEventMethod<A, B>(A a, B b);

    public delegate void DEventMethod<A, B, C>(A a, B b, C c);

    public delegate void DEventMethod<A, B, C, D>(A a, B b, C c, D d);

    public delegate void DEventMethod<A, B, C, D, E>(A a, B b, C c, D d, E e);

    public delegate void DEventMethod<A, B, C, D, E, F>(A a, B b, C c, D d, E e, F f);
}
