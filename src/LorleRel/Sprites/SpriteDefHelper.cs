/*
 * Static helpers shared by sprite definitions. They convert addresses between the game's halved
 * form and real data offsets, and attach a lookup-block observer. They also batch definitions
 * whose data moved so they can be rewritten together: PendUpdate collects definitions in the
 * spec's PendingHash, and WritePending calls WriteData on each one and then empties the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Sprites;
using LorleRel.Records;

namespace LorleRel.Sprites
{
   public class SpriteDefHelper
   {
      /// <summary>
      /// Inverse of GetSourceFromGame: real 0x100 gives (0x100 + 0x400000) / 2 = 0x200080, and an
      /// odd sum loses its low bit to integer division.
      /// </summary>
      public static uint GetGameLookupFromReal(uint srcAddress)
      {
         return (srcAddress + 0x400000) / 2;
      }

      /// <summary>
      /// Game 0x200080 gives 0x200080 * 2 - 0x400000 = 0x100; inputs below 0x200000 wrap around as
      /// uint.
      /// </summary>
      public static uint GetSourceFromGame(uint address)
      {
         return ((address) * 2) - 0x400000;
      }

      /// <summary>
      /// Game length 3 gives ((3 * 2) + 2) * 8 = 64.
      /// </summary>
      public static uint GetRealLength(uint gameLength)
      {
         return (uint)(((gameLength * 2) + 2) * 8);
      }

      /// <summary>
      /// The observer binds the lookup block at RealLookupAddress to OnDataBlockMove, so that
      /// address must be set first; without force, an existing observer is kept.
      /// </summary>
      public static void LoadLookupBlock(GameSpec gameSpec, ISpriteDef spriteDef, bool force = false)
      {
         if (spriteDef.LookupObserver == null || force)
            spriteDef.LookupObserver = new RecordableObserver(LookupBlock.GetRecordable(gameSpec, spriteDef.RealLookupAddress), spriteDef.OnDataBlockMove, spriteDef);
      }

      /// <summary>
      /// Definitions with PreventPending set are never queued, and the Contains check keeps each
      /// definition in the set once.
      /// </summary>
      public static void PendUpdate(GameSpec gameSpec, ISpriteDef spriteDef)
      {
         if (spriteDef.PreventPending)
            return;

         if (!gameSpec.PendingHash.Contains(spriteDef))
            gameSpec.PendingHash.Add(spriteDef);
      }

      public static void WritePending(GameSpec spec)
      {
         foreach (ISpriteDef def in spec.PendingHash)
            def.WriteData();
         spec.PendingHash.Clear();
      }


      /// <summary>
      /// Returns null rather than an empty list when no observer's parent is a TileDef.
      /// </summary>
      public static List<TileDef> GetTileDefsFromBlock(GameSpec spec, TileDataBlock dataBlock)
      {
         List<TileDef> defList = new List<TileDef>();
         for (int i = 0; i < dataBlock.Observers.Count; i++)
         {
            if (dataBlock.Observers[i].Parent is TileDef)
               defList.Add((TileDef)dataBlock.Observers[i].Parent);
         }

         if (defList.Count > 0)
            return defList;
         return null;
      }
   }
}
