/*
 * Wraps SoundEffectGroup as a Recordable kept in program space, so a record move carries the
 * effect table with it. GetRecordable builds a master only when MasterList has none for the
 * address, and it returns the one MasterList holds. After a move, AfterSetAddress rewrites the
 * group at the new address and updates the game's pointer to it.
 */
using System;
using ObreLor.GameData;
using ObreLor.Records;
using ObreLor.Data;

namespace ObreLor.Sound
{
    /// <summary>
    /// These are the primary sound effect containers available to containers
    /// </summary>
    public class SoundEffectMaster : Recordable
    {
        public static event Action<int> LoadSoundEffectComplete;

        private SoundEffectGroup effectGroup;
        public SoundEffectGroup EffectGroup { get { return effectGroup; } }

        /// <summary>
        /// The record's size is just the group's size, so resizing follows changes made to the
        /// effects.
        /// </summary>
        public override int SizeInBytes { get { return effectGroup.Size; } }

        public override bool MaintainData { get { return true; } }

        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }

        public SoundEffectMaster(GameSpec spec, uint address) : 
            base(spec, address, true)
        {
            effectGroup = new SoundEffectGroup(spec, address, spec.Sound.SoundEffectRegionEnd);
        }

        public static SoundEffectMaster GetRecordable(GameSpec spec, uint address)
        {
            if(spec.MasterList.Contains(address) == false)
            {
                // The new instance is not kept here; the lookup below returns whatever MasterList
                // holds for address.
                SoundEffectMaster ssep = new SoundEffectMaster(spec, address);
                if (spec.CreatingBaseRecords)
                {
                    ssep.InitializeRecord();
                }
            }

            return (SoundEffectMaster) spec.MasterList.GetRecordable(address);
        }

        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();

            // The group must take the new address before it is written, and the pointer is updated
            // last so it points at data already in place.
            effectGroup.SetAddress(address);
            effectGroup.WriteData();

            gameSpec.Sound.UpdateSoundEffectPointer(address);
        }

        
    }
}
