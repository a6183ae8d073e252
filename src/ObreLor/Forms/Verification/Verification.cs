/*
 * Declares the pending-change flags of a verifiable form and the three verification outcomes.
 */
using System.Windows.Forms;

namespace ObreLor.Forms.Verification
{
    public interface IVerification
    {
        bool Pending { get; set; }
        bool SuspendPendingUpdate { get; set; }
    }
    public enum VerifyResult
    {
        OK, Cancel, NoUpdate
    }
}
