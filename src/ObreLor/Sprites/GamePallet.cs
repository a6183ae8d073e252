/*
 * Represents a run of 0x80-byte pallet blocks in the game data, registered as a recordable record
 * in the user space. Callers get instances through GetRecordable, which reuses any record the
 * master list already holds at that address. When the record is moved, BeforeDataMove copies its
 * bytes into a buffer and AfterSetAddress writes them out at the new address. Reads and writes of
 * single pallets go straight to the game data through the LorleRel Pallet helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LorleRel.Records;
using ObreLor.GameData;

namespace ObreLor.Sprites
{
    public class GamePallet : Recordable
    {
        /// <summary>
        /// The number of consecutive 0x80-byte blocks, so the record spans palletCount * 0x80
        /// bytes. For example, 3 pallets take 0x180 bytes.
        /// </summary>
        private int palletCount;
        /// <summary>
        /// One 0x80-byte array per pallet. It is filled only while a move or copy needs the bytes
        /// away from the game data.
        /// </summary>
        private byte[][] data;
        private PalletReferenceGroup referenceGroup;


        public int PalletCount
        {
            get { return palletCount; }
        }

        public override int SizeInBytes
        {
            get { return palletCount * 0x80; }
        }

        public override bool MaintainData
        {
            get { return false; }
        }

        protected override LorleRel.Records.RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.UserSpace; }
        }

        /// <summary>
        /// Address form written into pallet map entries. PalletMap.LoadPallet subtracts the same
        /// 0x400000 when it reads an entry back.
        /// </summary>
        public uint GamePalletOffset
        {
            get { return address + 0x400000; }
        }

        public uint Length 
        {
            get { return (uint)(palletCount * 0x80); }
        }

        public PalletReferenceGroup ReferenceGroup
        {
            get { return referenceGroup; }
        }


        public GamePallet(GameSpec spec, uint address, int palletCount, bool finalize = true)
            : base(spec, address, finalize)
        {
            this.palletCount = palletCount;
        }

        /// <summary>
        /// Creates an empty record at address 0 without finalizing. GetCopy uses it and fills the
        /// fields directly.
        /// </summary>
        public GamePallet(GameSpec spec)
            : base(spec, 0, false)
        { 
            
        }


        /// <summary>
        /// Returns the master-list record at this address if one exists. Otherwise it builds one
        /// and, unless preventInitialize is set, initializes it only while base records are being
        /// created. A later call with a different palletCount returns the existing record
        /// unchanged.
        /// </summary>
        public static GamePallet GetRecordable(GameSpec spec, uint address, int palletCount, bool preventInitialize = false)
        {
            if (!spec.MasterList.Contains(address))
            {
                GamePallet createdPallet = new GamePallet(spec, address, palletCount);

                if (!preventInitialize && spec.CreatingBaseRecords)
                    createdPallet.InitializeRecord();
            }

            return (GamePallet)spec.MasterList.GetRecordable(address);
        }


        /// <summary>
        /// Only the first group set takes effect, and later calls are ignored without an error.
        /// </summary>
        public void SetReferenceGroup(PalletReferenceGroup newReferenceGroup)
        {
            if (referenceGroup == null)
                referenceGroup = newReferenceGroup;
        }

        public void AddReference(IPalletReference newReference)
        {
            if (referenceGroup == null)
                throw new InvalidOperationException("Reference Group Not Set");

            referenceGroup.Add(newReference);
        }


        /// <summary>
        /// Copies the current bytes of every pallet into the new instance's buffer, so the copy
        /// keeps the data even if this record is later overwritten.
        /// </summary>
        protected override Recordable GetCopy(GameSpec spec)
        {
            GamePallet newPal = new GamePallet(spec);

            newPal.palletCount = palletCount;

            newPal.data = GetBuffer();

            return newPal;
        }

        public GamePallet GetGamePalletCopy(GameSpec spec)
        {
            return (GamePallet)GetCopy(spec);
        }


        public Color[] GetPallet(int index)
        {
            // The checks only test the upper bound, and each pallet sits index * 0x80 bytes past
            // the record's address.
            if (index >= palletCount)
                throw new ArgumentOutOfRangeException("Invalid Index");

            return LorleRel.Sprites.Pallet.GetPallet(gameSpec, (uint)(index * 0x80) + address);
        }

        public void SetPallet(int index, Color[] pallet)
        {
            if (index >= palletCount)
                throw new ArgumentOutOfRangeException("Invalid Index");
            // A pallet is 64 colours, at 2 bytes each, to fill its 0x80-byte block.
            if (pallet.Length != 64)
                throw new ArgumentException("Color does not match expected length");

            LorleRel.Sprites.Pallet.SetPallet(gameSpec, (uint)(index * 0x80) + address, pallet);
        }


        private byte[][] GetBuffer()
        {
            List<byte[]> buffer = new List<byte[]>();

            for (int i = 0; i < palletCount; i++)
            {
                byte[] curData = gameSpec.Data.GetBlock(address + (uint)(i * 0x80), 0x80);

                buffer.Add(curData);
            }

            return buffer.ToArray();
        }


        protected override void BufferData()
        {
            data = GetBuffer();
        }

        /// <summary>
        /// Writes each buffered block back at the current address. The data field must have been
        /// filled first by BufferData, GetCopy or a move.
        /// </summary>
        protected override void ApplyBuffer()
        {
            for (int i = 0; i < palletCount; i++)
            {
                gameSpec.Data.SetBlock(address + (uint)(i * 0x80), data[i]);
            }
        }

        /// <summary>
        /// Captures the bytes while they are still at the old address, before the move overwrites
        /// or frees them.
        /// </summary>
        protected override void BeforeDataMove()
        {
            base.BeforeDataMove();
            BufferData();
        }

        /// <summary>
        /// The base call updates the address first, so ApplyBuffer writes at the new location.
        /// </summary>
        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();

            ApplyBuffer();
        }

        /// <summary>
        /// Writes a copied pallet's buffer into the game data at its address, then drops the
        /// buffer.
        /// </summary>
        public void ApplyAndClear()
        {
            ApplyBuffer();
            data = null;
        
        }

    }
}
