/*
 * Delegate signature for observer callbacks that take a NotifyParams argument.
 */
namespace ObreLor.General
{
    public delegate void NotifyObserver(NotifyParams p);
}
