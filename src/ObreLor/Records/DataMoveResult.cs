/*
 * Carries the outcome of a data move: whether it succeeded, the region involved and the resulting
 * address, plus a free Tag and Index.
 */
using System;
using ObreLor.Data;

namespace ObreLor.Records
{
    public class DataMoveResult
    {
        private UInt32 address = 0;
        public UInt32 Address { get { return this.address; } }

        private bool success = false;
        public bool Success { get { return this.success; } }

        private RomDataRegion dataRegion;
        public RomDataRegion DataRegion { get { return this.dataRegion; } }

        public String Tag;
        public int Index;

        /// <summary>
        /// The address defaults to zero when omitted. Tag and Index are not set here and stay at
        /// their defaults until a caller assigns them.
        /// </summary>
        public DataMoveResult(bool srcSuccess, RomDataRegion srcDataRegion, UInt32 srcAddress = 0)
        {
            this.success = srcSuccess;
            this.address = srcAddress;
            this.dataRegion = srcDataRegion;
        }
    }

}
