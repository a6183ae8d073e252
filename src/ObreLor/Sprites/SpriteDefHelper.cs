using System;
using System.Collections.Generic;
using ObreLor.Records;
using ObreLor.GameData;

namespace ObreLor.Sprites {
    public class SpriteDefHelper {
        /// <summary>
        /// Gets the Game compatible lookup address from the source's file/memory address
        /// </summary>
        /// <param name="srcAddress">The raw source file/memory address</param>
        /// <returns>The game lookup address</returns>
        public static uint GetGameLookupFromReal(uint srcAddress) {
            // Inverse of GetSourceFromGame: 0x10 gives (0x400010) >> 1 = 0x200008. An odd source
            // address loses its low bit, so only even addresses round-trip.
            return (srcAddress + 0x400000u) >> 1;
        }

        /// <summary>
        /// Gets the file raw source address from the game's memory address
        /// </summary>
        /// <param name="address">The Game Lookup Memory address</param>
        /// <returns>The raw file/memory address</returns>
        public static uint GetSourceFromGame(uint address) {
            // 0x200008 << 1 = 0x400010, minus 0x400000 gives 0x10. The subtraction is unsigned, so
            // a doubled address below 0x400000 wraps around.
            return (address << 1) - 0x400000u;
        }

        /// <summary>
        /// Returns the raw file/memory source length from the game's length
        /// </summary>
        /// <param name="gameLength">The game length</param>
        /// <returns>The real file/memory length to display/copy</returns>

        public static uint GetRealLength(uint gameLength) {
            // gameLength 3 gives (6 + 2) << 3 = 64 bytes. Zero still gives 16 bytes.
            return ((gameLength << 1) + 2) << 3;
        }

        /// <summary>
        /// Loads the Tile Code Lookup Block given the GameSpec and Sprite Def Reference
        /// </summary>
        /// <param name="gameSpec">The GameSpec Reference</param>
        /// <param name="spriteDef">The Sprite Def Reference</param>
        public static void LoadLookupBlock(GameSpec gameSpec, ISpriteDef spriteDef, bool force = false) {
            // The single | evaluates both sides. With force, an existing observer is replaced.
            if (spriteDef.LookupObserver == null|force) {
                spriteDef.LookupObserver = new RecordableObserver(LookupBlock.GetRecordable(gameSpec, spriteDef.RealLookupAddress), new RecordableMove(spriteDef.OnDataBlockMove), spriteDef);
            }
        }
        /// <summary>
        /// Marks a Tile Def for Pending Update
        /// </summary>
        /// <param name="spriteDef">The tile definition to update</param>
        public static void PendUpdate(GameSpec gameSpec, ISpriteDef spriteDef) {
            if (spriteDef.PreventPending)
                return;
            // Each def is queued at most once, however many moves happen before WritePending.
            if (!gameSpec.PendingHash.Contains(spriteDef))
                gameSpec.PendingHash.Add(spriteDef);
        }
        /// <summary>
        /// Writes all pending updates
        /// </summary>
        public static void WritePending(GameSpec spec) {
            foreach (ISpriteDef stageTile in spec.PendingHash) {
                stageTile.WriteData();
            }
            // Cleared only after every queued def has written.
            spec.PendingHash.Clear();
        }

        /// <summary>
        /// Returns null, not an empty list, when no observer's parent is a TileDef, so callers must
        /// check for null.
        /// </summary>
        public static List<TileDef> GetTileDefsFromBlock(GameSpec spec, TileDataBlock dataBlock) {
            List<TileDef> tileDefList = new List<TileDef>();
            for (int i = 0; i < dataBlock.Observers.Count; i++) {
                if (dataBlock.Observers[i].Parent is TileDef) {
                    tileDefList.Add(((TileDef)dataBlock.Observers[i].Parent));
                }
            }
            if (tileDefList.Count > 0)
                return tileDefList;
            return null;
        }
    }
}
