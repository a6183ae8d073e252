namespace ObreLor.GameData
{
    /// <summary>
    /// Represents an object that references a pallet
    /// </summary>
    public interface IPalletReference
    {
        /// <summary>
        /// The kind of pallet reference
        /// </summary>
        PalletReferenceType ReferenceType { get; }

        /// <summary>
        /// Remove the association to the pallet
        /// </summary>
        void DisassociatePallet();
    }

    /// <summary>
    /// Describes a pallet reference mode
    /// </summary>
    public enum PalletReferenceType
    {
        /// <summary>
        /// No reference
        /// </summary>
        None,
        /// <summary>
        /// Character Unit
        /// </summary>
        CharacterUnit,
        /// <summary>
        /// Stage
        /// </summary>
        Stage
    }
}
