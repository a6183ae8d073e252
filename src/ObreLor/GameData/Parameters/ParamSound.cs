using ObreLor.Sound;

namespace ObreLor.GameData.Parameters
{
    /// <summary>
    /// A game's sound tables. The maps are read from the ROM on first use, after Load has given
    /// the game.
    /// </summary>
    public class ParamSound
    {
        private GameSpec spec;
        private SoundEffectMaster effectMaster;
        private SampleAidMap aidMap;
        private SampleDataMap rawDataMap;

        public uint RawSampleDataPointers;
        public int RawSampleCount;
        public uint RawSampleHeaderPointers;
        public int RawSampleHeaderListAmount;
        public int SoundEffectCount;
        public uint SoundEffectRegion;
        public uint SoundEffectRegionEnd;
        public int SoundEffectSampleMax;
        /// <summary>
        /// Program words that hold the address of a sound table.
        /// </summary>
        public uint[] SoundPointers;
        public int SoundEffectRegionSize;
        public int RawSampleHeaderPointersSize;
        public int RawSampleDataPointersSize;

        public SoundEffectMaster EffectMaster
        {
            get
            {
                if (effectMaster == null)
                    effectMaster = SoundEffectMaster.GetRecordable(spec, SoundEffectRegion);
                return effectMaster;
            }
        }

        public SampleAidMap AidMap
        {
            get
            {
                if (aidMap == null)
                    aidMap = SampleAidMap.GetRecordable(spec, RawSampleHeaderPointers, RawSampleHeaderListAmount);
                return aidMap;
            }
        }

        public SampleDataMap RawDataMap
        {
            get
            {
                if (rawDataMap == null)
                    rawDataMap = new SampleDataMap(spec, RawSampleDataPointers, RawSampleCount);
                return rawDataMap;
            }
        }

        public void Load(GameSpec spec)
        {
            this.spec = spec;
        }

        /// <summary>
        /// The sample aid table moved: every sound pointer that held its old address gets the new
        /// one.
        /// </summary>
        public void UpdateSampleAidPointer(uint address)
        {
            UpdatePointers(RawSampleHeaderPointers, address);
            RawSampleHeaderPointers = address;
        }

        /// <summary>
        /// The sound effect table moved: every sound pointer that held its old address gets the new
        /// one.
        /// </summary>
        public void UpdateSoundEffectPointer(uint address)
        {
            UpdatePointers(SoundEffectRegion, address);
            SoundEffectRegion = address;
        }

        private void UpdatePointers(uint oldAddress, uint newAddress)
        {
            for (int i = 0; i < SoundPointers.Length; i++)
            {
                if (spec.Data.Get32(SoundPointers[i]) == oldAddress)
                    spec.Data.Set32(SoundPointers[i], newAddress);
            }
        }
    }
}
