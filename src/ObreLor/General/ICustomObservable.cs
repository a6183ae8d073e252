/*
 * Observer contract that adds or removes T observers and notifies them with an X value.
 */
namespace ObreLor.General
{
    interface ICustomObservable<T, X>
    {
        void AddObserver(T ob);
        void RemoveObserver(T ob);
        void Notify(X p);
    }
}
