/*
 * Carries one settable integer value, virtual so subclasses can override it.
 */
namespace ObreLor.General
{
    public class NotifyParams
    {
        public virtual int Value { get; set; }
        public NotifyParams(int newValue)
        {
            Value = newValue;
        }
    }
}
