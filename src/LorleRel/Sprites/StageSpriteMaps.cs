/*
 * Two program-space records that each own a table in game data and rebuild their entries from it
 * on construction. StageSpriteDetailMap is a table of 32-bit pointers to StageSpriteDetail
 * records, held in a MappedRecordableList whose callback rewrites a slot when the mapped record's
 * address changes. StageSpriteTileMap is a table of 16-byte entries, one StageSpriteDef each,
 * which are written back field by field. Both are fetched through GetRecordable, which reuses the
 * master list entry for an address, and both pass their new address to ChangePointers when moved.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using LorleRel.Data;
using LorleRel.Data.Sprites;
using LorleRel.Records;

namespace LorleRel.Sprites
{
    public class StageSpriteDetailMap : Recordable
    {
        private MappedRecordableList recordableList;
        private int count;

        public MappedRecordableList RecordableList { get { return recordableList; } }
        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }
        /// <summary>
        /// Four bytes per pointer: a count of 10 gives 40 bytes.
        /// </summary>
        public override int SizeInBytes
        {
            get { return count * 4; }
        }
        public override bool MaintainData
        {
            get { return true; }
        }
        public StageSpriteDetailMap(GameSpec spec, uint address, int count)
            : base(spec, address, true)
        {
            this.count = count;
            LoadAllStageSprites();
        }
        public static StageSpriteDetailMap GetRecordable(GameSpec spec, uint address, int count)
        {
            if (!spec.MasterList.Contains(address))
            {
                StageSpriteDetailMap map = new StageSpriteDetailMap(spec, address, count);
                if (spec.CreatingBaseRecords) map.InitializeRecord();
            }
            return (StageSpriteDetailMap)spec.MasterList.GetRecordable(address);
        }

        /// <summary>
        /// Each header pointer picks up its own data length (0x4400 unless StageDataLengths has an
        /// entry) and optional design pointers (null when absent). Its platform and surface counts
        /// are looked up by table position i, not by address.
        /// </summary>
        private void LoadAllStageSprites()
        {
            recordableList = new MappedRecordableList(gameSpec, UpdatePointer);
            for (int i = 0; i < count; i++)
            {
                uint headerAddress = gameSpec.Data.Get32(address, i * 4);
                ParamStageSprite stageSprite = gameSpec.ParamStageSprite;
                int dataLength = 0x4400;
                if (stageSprite.StageDataLengths.ContainsKey(headerAddress))
                {
                    dataLength = stageSprite.StageDataLengths[headerAddress];
                }
                uint[] designPointers = null;
                if (stageSprite.EachStageDetailPointers.ContainsKey(headerAddress))
                {
                    designPointers = stageSprite.EachStageDetailPointers[headerAddress];
                }

                recordableList.AddMap(StageSpriteDetail.GetRecordable(
                    gameSpec,
                    headerAddress,
                    stageSprite.GetPlatformCount(i),
                    stageSprite.GetSurfacePerPlatform(i),
                    dataLength,
                    designPointers
                    ));
            }
        }

        private void UpdateAddressList(GameSpec spec, Recordable recordable)
        {
            for (int i = 0; i < count; i++)
            {
                UpdatePointer(i);
            }
        }
        /// <summary>
        /// Slot index sits at address + index * 4, so index 3 writes the mapped record's current
        /// address at address + 12.
        /// </summary>
        private void UpdatePointer(int index)
        {
            gameSpec.Data.Set32(address + (uint)(index * 4), recordableList.GetMap(index).Address);
        }
        /// <summary>
        /// Replaces the entry, then rewrites every slot, not only the one at index.
        /// </summary>
        public void SetSpriteDetail(int index, StageSpriteDetail detail)
        {
            recordableList.ReplaceMap(index, detail);
            UpdateAddressList(null, null);
        }
        public StageSpriteDetail GetStageSpriteDetail(int index)
        {
            return (StageSpriteDetail)recordableList.GetMap(index);
        }

        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();
            gameSpec.Data.ChangePointers(address, 0, gameSpec.ParamStageSprite.StageDetailPointers);
        }
    }

    public class StageSpriteTileMap : Recordable
    {
        List<StageSpriteDef> stageSpriteDefs;
        int count;

        /// <summary>
        /// Sixteen bytes per entry: a count of 5 gives 80 bytes.
        /// </summary>
        public override int SizeInBytes
        {
            get { return count * 0x10; }
        }
        public override bool MaintainData
        {
            get { return true; }
        }
        protected override RecordSpaceGroup spaceGroup
        {
            get { return gameSpec.RecordMaster.ProgramSpace; }
        }

        public StageSpriteTileMap(GameSpec spec, uint address, int count)
            : base(spec, address, true)
        {
            this.count = count;
            stageSpriteDefs = new System.Collections.Generic.List<StageSpriteDef>();
            LoadAllData();
        }
        public static StageSpriteTileMap GetRecordable(GameSpec spec, uint address, int count)
        {
            if (!spec.MasterList.Contains(address))
            {
                StageSpriteTileMap map = new StageSpriteTileMap(spec, address, count);
                if (spec.CreatingBaseRecords) map.InitializeRecord();
            }
            return (StageSpriteTileMap)spec.MasterList.GetRecordable(address);
        }

        /// <summary>
        /// Parent and index are set before the def is stored, so it belongs to this table. The
        /// index must already exist in the list, because the List indexer does not append.
        /// </summary>
        public void SetStageSpriteDef(int index, StageSpriteDef newDef)
        {
            newDef.SetParent(this);
            newDef.Index = index;
            stageSpriteDefs[index] = newDef;
            UpdateAddress(index);
        }

        private void LoadAllData()
        {
            for (int i = 0; i < count; i++)
            {
                uint lookupAddress = gameSpec.Data.Get32(address, i * 0x10);
                // Each def is built from its own 16-byte entry at address + i * 0x10, with its
                // position as its index.
                stageSpriteDefs.Add(new StageSpriteDef(gameSpec, this, address + (uint)(i * 0x10), i, false));
            }
        }

        /// <summary>
        /// Writes the four 32-bit fields of one entry in order: lookup address at +0, length at +4,
        /// data address at +8 and Unknown at +0xC. Index 2 covers address + 0x20 through 0x2F.
        /// </summary>
        public void UpdateAddress(int index)
        {
            gameSpec.Data.Set32(address + (uint)(index * 0x10), stageSpriteDefs[index].LookupAddress);
            gameSpec.Data.Set32(address + (uint)(index * 0x10) + 4, stageSpriteDefs[index].Length);
            gameSpec.Data.Set32(address + (uint)(index * 0x10) + 8, stageSpriteDefs[index].DataAddress);
            gameSpec.Data.Set32(address + (uint)(index * 0x10) + 0xc, stageSpriteDefs[index].Unknown);
        }

        private void UpdateAddressList(GameSpec spec)
        {
            for (int i = 0; i < count; i++)
            {
                UpdateAddress(i);
            }
        }

        public StageSpriteDef GetStageSpriteDef(int index)
        {
            return stageSpriteDefs[index];
        }

        /// <summary>
        /// Runs the base handling first, then passes the new address to ChangePointers with
        /// StageTileDetailPoniters.
        /// </summary>
        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();
            gameSpec.Data.ChangePointers(address, 0, gameSpec.ParamStageSprite.StageTileDetailPoniters);
        }
    }
}
