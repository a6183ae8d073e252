using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sprites
{
    /// <summary>
    /// Loads a game's sprite tables and hands out decoded sprites. SF games index sprite
    /// definitions from one table (ParamSprite); JJBA keeps them in sprite groups with one lookup
    /// block each.
    /// </summary>
    public static class SpriteHandler
    {
        /// <summary>
        /// Sprites are fetched and drawn from selector worker threads too.
        /// </summary>
        private static readonly object spriteLock = new object();

        public static uint LookupFromGame(uint gameAddress)
        {
            return SpriteDefHelper.GetSourceFromGame(gameAddress);
        }

        public static uint LookupFromReal(uint realAddress)
        {
            return SpriteDefHelper.GetGameLookupFromReal(realAddress);
        }

        /// <summary>
        /// Writes the sprite definitions queued by lookup and tile data moves at the end of every
        /// batch of record operations.
        /// </summary>
        public static void SetOperationCompleteCallback()
        {
            RecordSpaceGroup.OperationCompleteCallback = SpriteDefHelper.WritePending;
        }

        public static void LoadAllSpriteDefs(GameSpec spec)
        {
            ParamSprite param = spec.ParamSprite;

            if (!spec.UsesIndexedSprites)
            {
                param.GetSpriteGroupOffsets();
                spec.SpriteGroups = new List<SpriteGroup>();
                for (int i = 0; i < param.NumSpriteGroups; i++)
                {
                    spec.SpriteGroups.Add(SpriteGroup.GetRecordable(spec, i, param.SpriteGroupOffsets[i], param.GroupLookupPointers[i]));
                }
                return;
            }

            // SF: a zero pointer is a free slot; with ConfirmAddressCorrect so is one outside
            // program space. Slots sharing a definition share one entry.
            param.PointerIndexes.Clear();
            for (int i = 0; i < param.NumSpritesMax; i++)
            {
                uint address = spec.Data.Get32(param.GetSpriteAddressAddress(i));
                if (address == 0 || (param.ConfirmAddressCorrect && !spec.Data.ValidateProgramAddress(address)))
                    continue;

                if (!param.PointerIndexes.ContainsKey(address))
                {
                    param.PointerIndexes[address] = new List<int>();
                    NormalSpriteDef def = NormalSpriteDef.GetRecordable(spec, address, 0, false, false);
                    def.TableObserver = new RecordableObserver(def, (s, p) => OnTableSpriteMove(s, def, p), param);
                }
                param.PointerIndexes[address].Add(i);
                spec.MaxSpriteIndex = i;
            }
        }

        /// <summary>
        /// An SF definition moved: its table slots follow it.
        /// </summary>
        private static void OnTableSpriteMove(GameSpec spec, NormalSpriteDef def, RecordableMoveParams p)
        {
            if (p.Removing || !spec.ParamSprite.PointerIndexes.ContainsKey(p.FromAddress))
                return;
            spec.ParamSprite.PointerIndexes[p.ToAddress] = spec.ParamSprite.PointerIndexes[p.FromAddress];
            spec.ParamSprite.PointerIndexes.Remove(p.FromAddress);
            SpriteMap.UpdateSpriteDefPointer(spec, def, p.ToAddress);
        }

        public static NormalSprite GetNormalSprite(GameSpec spec, NormalSpriteDef def, bool flipX, bool flipY)
        {
            lock (spriteLock)
            {
                return new NormalSprite(spec, def, flipX, flipY);
            }
        }

        public static Sprite GetSprite(GameSpec spec, NormalSpriteDef def, bool flipX, bool flipY)
        {
            return GetNormalSprite(spec, def, flipX, flipY);
        }

        public static Sprite GetSprite(GameSpec spec, uint spriteAddress)
        {
            return GetSprite(spec, spriteAddress, 0, false, false);
        }

        /// <summary>
        /// lookupAddress is a real lookup block address; 0 keeps the definition's own.
        /// </summary>
        public static Sprite GetSprite(GameSpec spec, uint spriteAddress, uint lookupAddress, bool mirrorX, bool mirrorY)
        {
            lock (spriteLock)
            {
                NormalSpriteDef def = NormalSpriteDef.GetRecordable(spec, spriteAddress, 0, false, false);
                if (lookupAddress != 0 && lookupAddress != def.RealLookupAddress)
                {
                    def = def.Stage();
                    def.SetLookupFromReal(lookupAddress);
                }
                return new NormalSprite(spec, def, mirrorX, mirrorY);
            }
        }

        /// <summary>
        /// SF: empties table slot tableIndex; the definition goes when no slot points at it.
        /// </summary>
        public static void RemoveSprite(GameSpec spec, int tableIndex)
        {
            ParamSprite param = spec.ParamSprite;
            uint address = SpriteMap.GetSpriteAddress(spec, tableIndex);
            if (address == 0)
                return;

            SpriteMap.UpdateSpriteDefPointer(spec, tableIndex, 0);
            if (!param.PointerIndexes.ContainsKey(address))
                return;

            param.PointerIndexes[address].Remove(tableIndex);
            if (param.PointerIndexes[address].Count == 0)
            {
                param.PointerIndexes.Remove(address);
                RemoveDef(spec, address, false);
            }
        }

        /// <summary>
        /// Removes the definition at address from every table slot or group holding it.
        /// </summary>
        public static void RemoveSprite(GameSpec spec, uint address)
        {
            RemoveSprite(spec, new uint[] { address });
        }

        /// <summary>
        /// With consolidate, each freed record's space is consolidated at once.
        /// </summary>
        public static void RemoveSprite(GameSpec spec, uint[] addresses, bool consolidate = false)
        {
            ParamSprite param = spec.ParamSprite;
            foreach (uint address in addresses)
            {
                if (param.PointerIndexes.ContainsKey(address))
                {
                    param.PointerIndexes[address].ForEach(x => SpriteMap.UpdateSpriteDefPointer(spec, x, 0));
                    param.PointerIndexes.Remove(address);
                }
                RemoveDef(spec, address, consolidate);
            }
        }

        private static void RemoveDef(GameSpec spec, uint address, bool consolidate)
        {
            if (!spec.MasterList.Contains(address))
                return;

            NormalSpriteDef def = (NormalSpriteDef)spec.MasterList.GetRecordable(address);
            def.Clear();
            if (def.TableObserver != null)
            {
                def.TableObserver.DisassociateBlock(consolidate);
                def.TableObserver = null;
            }
        }
    }
}
