using System;
using System.Collections.Generic;
using System.Linq;

using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.GameUnit;
using ObreLor.Records;
using ObreLor.Sprites;
using ObreLor.UnitData;
using ObreLor.User;

namespace ObreLor.UnitData
{
    /// <summary>
    /// A child action takes its nodes from its parent action, starting at its own node. A parent
    /// action takes them from the pending parent action map.
    /// </summary>
    public class UnitActionJJ : UnitAction
    {
        // This is the JJ master action class. It will determine if
        // the action is a child unit, if so it will grab the information
        // from the parent

        public const uint InvalidActionAddress = 0xFFFFFFFF;

        private bool isChild;
        private bool blindLoad;

        // Need to keep an own counter as we don't know the header size ahead of time
        // since it's a variable. Also need to take into account the continue token
        public override UInt32 HeaderSize { get { return 0; } }

        public bool IsChild { get { return isChild; } }

        public bool BlindLoad { get { return blindLoad; } }



        private UnitJJ unitJJ;



        public UnitActionJJ(GameSpec spec, UInt32 newAddress, UnitJJ parent, bool finalize = true)
           : base(spec, newAddress, (ActionReference)null, (Unit)parent, finalize)
        {

        }


        /// <summary>
        /// Creates the action only when the master list lacks the address. Child addresses throw,
        /// so child actions must be constructed directly. The result always comes from the master
        /// list, whether new or existing.
        /// </summary>
        public static UnitActionJJ GetRecordable(GameSpec spec, UInt32 realAddress,
            UnitJJ parent, bool removeFromMap=false)
        {
            // Ensure that the recordable does not exist
            if (!spec.MasterList.Contains(realAddress))
            {
                if (spec.ChildParentMap.ContainsChild(realAddress))
                {
                    // This shouldn't be loaded unless it's a blind load
                    throw new Exception("Cannot get a recordable from a child action");
                }

                UnitActionJJ subAction = new UnitActionJJ(spec, realAddress, parent);

                // Load the data on first unit load
                if(spec.CreatingBaseRecords)
                {
                    // Record data is initialised only while the spec is creating base records.
                    subAction.InitializeRecord();
                }
            }


            // If this action was loaded in this unit as the parent or an intercept, we don't want this to
            // be mapped 
            if (removeFromMap)
            {
                parent.PendingActionMap.Remove(realAddress);
            }

            return (UnitActionJJ)spec.MasterList.GetRecordable(realAddress);
        }

        protected override void InitDataFindFooter()
        {
            motionIndexes = new List<int>();
            unitJJ = (UnitJJ)parentUnit;
            
            

            isChild = gameSpec.ChildParentMap.ContainsChild(address);

            if (isChild)
            {
                LoadActionAsChild();
            }
            else
            {
                // This is a full record
                LoadActionAsParent();
            }
        }

        private void LoadActionAsChild()
        {
            UnitAction parentAction =
                gameSpec.ChildParentMap.GetParentAction(address);

            // The child's nodes run from its own address to the end of the parent's node list, so
            // only that tail is taken.
            int startIndex = parentAction.GetNodeIndex(address);

            CompleteActionLoad(parentAction.DataNodes, startIndex);
        }
        

        private void LoadActionAsParent()
        {
            ActionTemporaryJJ parentAction =
                ((GameJJBA)gameSpec).PendingParentActionMap[parentUnit.Index][currentAddress];

            // The blind-load flag is inherited from the pending parent entry.
            this.blindLoad = parentAction.BlindLoad;

            // Copy the nodes
            CompleteActionLoad(parentAction.DataNodes, 0);

            // The check runs after the nodes are copied. An action missing from the unit's pending
            // map throws only once it is already loaded.
            if (!unitJJ.PendingActionMap.ContainsKey(this.address))
            {
                throw new InvalidOperationException("Address does not exist in action map");
            }
        }


        /// <summary>
        /// currentAddress advances by each node's byte size, so it ends just past the last node
        /// loaded.
        /// </summary>
        private void CompleteActionLoad(List<DataNode> srcNodes, int startIndex)
        {
            for (int i = startIndex; i < srcNodes.Count; i++)
            {
                var currentData = srcNodes[i];
                dataNodes.Add(currentData);

                currentAddress += (uint)currentData.SizeInBytes;

                // Collect any motions
                if (currentData is IUsesSpriteJJ)
                {
                    motionIndexes.Add(i);
                }
            }

            UpdateMtnFuncIndexes();
            UpdateMotionIndexes();
        }

        /// <summary>
        /// Every node counts as a motion index here, 0 to Count-1, whatever its node type.
        /// </summary>
        protected override void UpdateMotionIndexes()
        {
            motionIndexes.Clear();

            for (int i = 0; i < dataNodes.Count; i++)
            {
                motionIndexes.Add(i);
            }
        }

        /// <summary>
        /// Every node is a motion-function index, so these indexes equal node positions.
        /// </summary>
        protected override void UpdateMtnFuncIndexes()
        {
            mtnFuncIndexes.Clear();

            for (int i = 0; i < dataNodes.Count; i++)
            {
                mtnFuncIndexes.Add(i);
            }
        }


        /// <summary>
        /// Indexes are translated through the motion-function list before removal. A zero result
        /// returns early, leaving the indexes and the stored length untouched.
        /// </summary>
        public override int RemoveNodes(int[] indexes)
        {
           

            int retVal = base.RemoveNodes(GetFromMtnFuncIndexes(indexes));

            if (retVal == 0)
            {
                return 0;
            }

            // Rebuild both index lists so they match the shorter node list before the length is
            // stored.
            UpdateMtnFuncIndexes();
            UpdateMotionIndexes();

            // Since we don't write back to the ROM with this action, need to update the length now
            gameSpec.ActionGuide.SetActionLength(address, this.Count);

            return retVal;
        }

        /// <summary>
        /// Clears and nulls every list. dataNodes is cleared without a null check, so it must still
        /// be set when this runs.
        /// </summary>
        private void UnloadAction()
        {
            dataNodes.Clear();
            dataNodes = null;

            if (motionIndexes != null)
            {
                motionIndexes.Clear();
            }
            motionIndexes = null;

            if (references != null)
            {
                references.Clear();
            }
            references = null;

            if (loadAsMotionIndexes != null)
            {
                loadAsMotionIndexes.Clear();
            }
            loadAsMotionIndexes = null;

            if (mtnFuncIndexes != null)
            {
                mtnFuncIndexes.Clear();
            }
            mtnFuncIndexes = null;

            
        }

        /// <summary>
        /// Matches the motion-function index count, because every node is a motion-function index.
        /// </summary>
        public override int GetMtnFuncCount()
        {
            return dataNodes.Count;
        }

        public override DataNode GetMtnFuncNode(int index)
        {
            return dataNodes[index];
        }
    }
}
