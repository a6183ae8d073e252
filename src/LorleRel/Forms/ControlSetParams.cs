/*
 * Groups an observer callback, a key and two flags as private auto-properties that nothing in this
 * class uses.
 */
using LorleRel.Forms.Support.DataControl;

namespace LorleRel.Forms
{
    internal class ControlSetParams
    {
        private DataControlObserver Callback { get; set; }
        private string Key { get; set; }
        private bool CaptureVerification { get; set; }
        private bool SuspendData { get; set; }
    }
    
}
