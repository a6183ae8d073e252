/*
 * Wraps the SoundEffectGroup as a record in the program space, sized by the group. GetRecordable
 * builds a new instance only when the master list lacks the address, then returns whatever the
 * list holds there. When the record moves, AfterSetAddress repoints the group, rewrites it at the
 * new address and updates the game's sound effect pointer.
 */
using System;
using System.Linq;
using ObreLor.GameData;
using LorleRel.Records;
using ObreLor.Data;

namespace LorleRel.Sound
{
    public class SoundEffectMaster : Recordable
    {
        public static event Action<int> LoadSoundEffectComplete;

        private SoundEffectGroup effectGroup;
        public SoundEffectGroup EffectGroup { get { return effectGroup; } }
        public override int SizeInBytes
        {
            get { return effectGroup.Size; }
        }
        public override bool MaintainData { get { return true; } }

        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }

        public SoundEffectMaster(GameSpec spec, uint address)
            : base(spec, address, true)
        {
            // The group spans from this address to the sound effect region end given by the spec.
            effectGroup = new SoundEffectGroup(spec, address, spec.Sound.SoundEffectRegionEnd);
        }

        public static new SoundEffectMaster GetRecordable(GameSpec spec, uint address)
        {
            if (!spec.MasterList.Contains(address))
            {
                SoundEffectMaster tmp = new SoundEffectMaster(spec, address);

                if (spec.CreatingBaseRecords)
                {
                    tmp.InitializeRecord();
                }
            }
            return (SoundEffectMaster)spec.MasterList.GetRecordable(address);
        }

        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();
            // The group must know its new address before WriteData stores its bytes there.
            effectGroup.SetAddress(address);
            effectGroup.WriteData();
            gameSpec.Sound.UpdateSoundEffectPointer(address);
        }
    }
}
