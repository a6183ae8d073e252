using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.Sprites;
using ObreLor.UnitData;

namespace ObreLor.Testing
{
    /// <summary>
    /// Static routines that strip sprites from a game and report outcomes as (passed, message)
    /// pairs.
    /// </summary>
    public class SpriteAddRemove
    {
        /**
         * Tests the functionality to remove sprites from SpriteGroups
         */

        static public List<Tuple<bool, string>> RemoveSpriteFromGroups(GameSpec gameSpec)
        {
            // Each address is kept once even when several groups share a sprite, so RemoveSprite
            // never sees duplicates.
            List<uint> spriteAddresses = new List<uint>();

            for (int i = 0; i < gameSpec.SpriteGroups.Count; i++)
            {
                SpriteGroup spriteGroup = gameSpec.SpriteGroups[i];

                for (int j = 0; j < spriteGroup.Count; j++)
                {
                    NormalSpriteDef sprite = spriteGroup.GetSprite(j);
                    // Null group entries are skipped, so empty slots add no address.
                    if (sprite != null && !spriteAddresses.Contains(sprite.Address))
                    {
                        spriteAddresses.Add(sprite.Address);
                    }
                }
            }


            SpriteHandler.RemoveSprite(gameSpec, spriteAddresses.ToArray(), true);
            // Always returns null rather than a result list; callers must handle a null result.
            return null;
        }


        /**
         * Test the functionality to remove a single sprite from game.
         * 
         * Gets the sprite of an arbitrary action, makes sure it can be found in the SpriteGroups,
         * and removes it from the game.
         */
        static public List<Tuple<bool, string>> RemoveSprite(GameSpec gameSpec)
        {
            // The casts below assume JJBA unit, action and node types, so other games are rejected
            // first.
            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }
            // Picks the first entry of MotionIndexes, so the first motion node of action 0 of unit
            // 0 is used.
            int UNIT_INDEX_TO_FLIP = 0;
            UnitActionJJ wrestlerStandMotion = (UnitActionJJ)gameSpec.UnitSet[0].ActionGroups[ActionType.NormalOperation].GetAction(0);
            IUsesSpriteJJ spriteNode = (IUsesSpriteJJ)wrestlerStandMotion.GetNode(wrestlerStandMotion.MotionIndexes[UNIT_INDEX_TO_FLIP]);

            uint removedAddress = spriteNode.SpriteAddress;
            bool foundBeforeRemoved = false;
            // The sprite must exist in some group before removal; otherwise the test reports it
            // could not run. The inner break leaves only the j loop, so the flag check is needed
            // to leave the outer loop.
            for (int i = 0; i < gameSpec.SpriteGroups.Count; i++)
            {
                for (int j = 0; j < gameSpec.SpriteGroups[i].Count; j++)
                {
                    if (gameSpec.SpriteGroups[i].GetSprite(j) != null && gameSpec.SpriteGroups[i].GetSprite(j).Address == spriteNode.SpriteAddress)
                    {
                        foundBeforeRemoved = true;
                        break;
                    }
                }
                if (foundBeforeRemoved)
                {
                    break;
                }
            }
            if (!foundBeforeRemoved)
            {
                return TH.RF("Sprite Address not found. Could not complete test");
            }

            SpriteHandler.RemoveSprite(gameSpec, spriteNode.SpriteAddress);

            // Nothing is queued in this method, so this returns only results queued since the last
            // RQ call.
            return TH.RQ();
        }


        /**
         * This test is used to prep a new build of JJBA. It goes through the actions of a single unit,
         * collects the sprites used by them and removes those sprites from the game. The
         * action still exists, but since it's on the removed sprite list, it will be resurrected at build
         * time.
         */
        static public List<Tuple<bool, string>> RemoveUnitSprites(GameSpec gameSpec, int index)
        {
            // The casts below assume JJBA types, so other games are rejected first.
            if (!(gameSpec is GameJJBA))
            {
                return TH.RF("Game is not JJBA. Could not complete test");
            }
            int COMP_UNIT_INDEX_TO_REMOVE = index;

            //only want to go through each action once, but can have multiples
            HashSet<UnitActionJJ> processedActions = new HashSet<UnitActionJJ>();

            // Keeps actions in discovery order; processedActions stops an action found in several
            // groups, or as both base and nested, from being added twice.
            List<UnitActionJJ> actionsToClear = new List<UnitActionJJ>();

            //Get All the base actions for this unit
            foreach (ActionGroup actionGroup in gameSpec.UnitSet[COMP_UNIT_INDEX_TO_REMOVE].ActionGroups.Values)
            {
                for (int i = 0; i < actionGroup.Count; i++)
                {
                    UnitActionJJ action = (UnitActionJJ)actionGroup.GetAction(i);
                    // An action qualifies if any node uses a sprite; the break after the first
                    // match adds it once.
                    if (action != null && !processedActions.Contains(action))
                    {
                        foreach (DataNode node in action.DataNodes)
                        {
                            if (node is IUsesSpriteJJ)
                            {
                                actionsToClear.Add(action);
                                processedActions.Add(action);
                                break;
                            }

                        }// end foreach DataNodes

                    }
                }


            }

            //Get all the nested actions for this unit
            MappedRecordableList nested = ((UnitJJ)gameSpec.UnitSet[COMP_UNIT_INDEX_TO_REMOVE]).NestedActions;
            for (int i = 0; i < nested.MapCount; i++)
            {
                UnitActionJJ nestedAction = (UnitActionJJ)nested.GetMap(i);
                // Nested actions already collected as base actions are skipped.
                if (nestedAction != null && !processedActions.Contains(nestedAction))
                {
                    foreach (DataNode node in nestedAction.DataNodes)
                    {
                        if (node is IUsesSpriteJJ)
                        {
                            actionsToClear.Add(nestedAction);
                            processedActions.Add(nestedAction);
                            break;
                        }

                    }// end foreach DataNodes
                }
            }
            // The set is only needed while collecting, so it is emptied once actionsToClear is
            // complete.
            processedActions.Clear();

            HashSet<uint> uniqueSpriteAddresses = new HashSet<uint>();

            //Collect the unique sprite addresses used by those actions
            foreach (UnitActionJJ action in actionsToClear)
            {
                int[] motionData = action.MotionIndexes;
                for (int i = 0; i < motionData.Length; i++)
                {
                    // Each motion index must point at a sprite-using node or the cast throws.
                    // Address 0 means no sprite and is not collected.
                    uint spriteAddress = ((IUsesSpriteJJ)action.GetNode(motionData[i])).SpriteAddress;
                    if (spriteAddress != 0 && !uniqueSpriteAddresses.Contains(spriteAddress))
                    {
                        uniqueSpriteAddresses.Add(spriteAddress);
                    }
                }
            }
            // Having nothing to remove counts as a failure, and RemoveSprite is not called.
            if (uniqueSpriteAddresses.Count == 0)
            {
                return TH.RF("No sprites to clear");
            }
            // The check below expects every motion node of a non-child action to read address 0
            // after this call.
            SpriteHandler.RemoveSprite(gameSpec, uniqueSpriteAddresses.ToArray(), true);

            bool failm = false;
            string errm = "All nodes contain address of 0";
            foreach (UnitActionJJ action in actionsToClear)
            {
                // Child actions are left out of the check.
                if (!action.IsChild)
                {
                    int[] motionData = action.MotionIndexes;
                    for (int i = 0; i < motionData.Length; i++)
                    {
                        if (((IUsesSpriteJJ)action.GetNode(motionData[i])).SpriteAddress != 0)
                        {
                            failm = true;
                            // The break leaves only the inner loop; later actions are still
                            // scanned, but failm stays true.
                            break;
                        }
                    }
                }
            }
            // RA bypasses the 25-entry limit, so this result is always queued. The same message is
            // used for pass and fail.
            TH.RA(!failm, errm);
            return TH.RQ();
        }


        /**
         * Not testing, just fixing a bug JJBA. The bug was caused in the library by changing "addresses"
         * of actions in the old randomizer. The unused actions had their new sprite assigned to
         * them, but they weren't given off by the GameSpec, so the game would reallocate new sprites for them.
         */
        static public List<Tuple<bool, string>> SetSprite(GameSpec gameSpec)
        {
            //only want to go through each action once, but can have multiples
            HashSet<UnitActionJJ> processedActions = new HashSet<UnitActionJJ>();
            //Set all the sprite nodes of every action to the same sprite address
            for (int i = 0; i < gameSpec.UnitSpecJJ.TotalUnitCount; i++)
            {
                //Get All the base actions for this unit
                foreach (ActionGroup actionGroup in gameSpec.UnitSet[i].ActionGroups.Values)
                {
                    // Every sprite-using node of every base action in every unit gets the same
                    // fixed address. An action shared between units is rewritten only once.
                    for (int j = 0; j < actionGroup.Count; j++)
                    {
                        UnitActionJJ action = (UnitActionJJ)actionGroup.GetAction(j);
                        if (action != null && !processedActions.Contains(action))
                        {
                            foreach (DataNode node in action.DataNodes)
                            {
                                if (node is IUsesSpriteJJ)
                                {
                                    // There is no break here, unlike RemoveUnitSprites, so all
                                    // sprite nodes of the action are set. Repeated Add on a
                                    // HashSet has no effect.
                                    processedActions.Add(action);
                                    ((IUsesSpriteJJ)node).SpriteAddress = 0x6000200;
                                }

                            }// end foreach DataNodes

                        }
                    }


                }

                //Get all the nested actions for this unit
                MappedRecordableList nested = ((UnitJJ)gameSpec.UnitSet[i]).NestedActions;
                // Nested actions get the same fixed address, skipping any already handled as base
                // actions.
                for (int j = 0; j < nested.MapCount; j++)
                {
                    UnitActionJJ nestedAction = (UnitActionJJ)((UnitJJ)gameSpec.UnitSet[i]).NestedActions.GetMap(j);
                    if (nestedAction != null && !processedActions.Contains(nestedAction))
                    {
                        foreach (DataNode node in nestedAction.DataNodes)
                        {
                            if (node is IUsesSpriteJJ)
                            {
                                processedActions.Add(nestedAction);
                                ((IUsesSpriteJJ)node).SpriteAddress = 0x6000200;
                            }

                        }// end foreach DataNodes
                    }
                }
            }
            // Returns null, not a result list.
            return null;
        }
    }
}
