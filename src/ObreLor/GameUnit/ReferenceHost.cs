using System;
using System.Collections.Generic;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.GameUnit;
using ObreLor.UnitData;

namespace ObreLor.GameUnit
{
    /// <summary>
    /// The UnityHost for StoryMode Actions.
    /// It will replace destination pointers specified by the source addresses.
    /// Used to transfer rib hits/overwrite entirely Story Mode actions if ever needed. Also takes into account 
    /// throw actions.
    /// </summary>
    public class ReferenceHost : RomPointerMap
    {
        public ReferenceHost(GameSpec srcSpec) : base(srcSpec)
        {
        }

        public override void UpdatePointers(uint[] oldAddresses, uint[] newAddresses, bool performUpdate)
        {
            base.UpdatePointers(oldAddresses, newAddresses, performUpdate);
        }

        protected override void OnUpdateSource(uint destination, List<uint> sources)
        {
            // Every ActionReference recorded at a source address has its node's jump retargeted to
            // destination. GetObject throws for a source with no entry in the map.
            for (int i = 0; i < sources.Count; i++)
            {
                List<ActionReference> references = ((GameJJBA)this.spec).ActionNodeMap.GetObject(sources[i]);
                for (int j = 0; j < references.Count; j++)
                {
                    ActionReference reference = references[j];
                    this.spec.GetAction(reference);
                    DataNode nodeArch = this.spec.GetNode(reference);
                    // Only nodes that carry a jump can be retargeted. Any other node throws, even
                    // though references handled before it have already been changed.
                    if (nodeArch is IContainsJumpJJ)
                    {
                        ((IContainsJumpJJ)nodeArch).JumpAddress = destination;
                    }
                    else
                    {
                        throw new InvalidOperationException("Invalid Node Type");
                    }
                }
            }
        }
    }
}
