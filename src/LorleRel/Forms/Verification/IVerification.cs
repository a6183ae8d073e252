namespace LorleRel.Forms.Verification
{
    /// <summary>
    /// Represents an object with pending changes to verify
    /// </summary>
    public interface IVerification
    {
        /// <summary>
        /// Indicates if changes are pending
        /// </summary>
        bool Pending { get; set; }

        /// <summary>
        /// Indicates if pending updates are suspended
        /// </summary>
        bool SuspendPendingUpdate { get; set; }
    }

    /// <summary>
    /// Result of a verification
    /// </summary>
    public enum VerifyResult
    {
        /// <summary>
        /// OK
        /// </summary>
        OK,
        /// <summary>
        /// Cancel
        /// </summary>
        Cancel,
        /// <summary>
        /// No update
        /// </summary>
        NoUpdate
    }
}
