/*
 * Keeps a list of palette references and can remove them one at a time or all at once. Clearing
 * all of them calls DisassociatePallet on each reference before emptying the list. Removing one by
 * index disassociates it only when asked to.
 */
using System.Collections.Generic;

using ObreLor.Sprites;
namespace ObreLor.GameData
{
    public class PalletReferenceGroup
    {
        protected List<IPalletReference> references;

        public PalletReferenceGroup()
        {
            references = new List<IPalletReference>();
        }

        public virtual void Add(IPalletReference newReference)
        {
            references.Add(newReference);
        }

        /// <summary>
        /// index must be in range. The reference is disassociated before RemoveAt, because after
        /// removal that slot holds a different entry.
        /// </summary>
        protected void ClearPalletReference(int index,bool disassociate=false)
        {
            if (disassociate)
            {
                references[index].DisassociatePallet();
            }
            references.RemoveAt(index);
        }

        public void ClearAllPalletReferences()
        {
            foreach(IPalletReference reference in this.references)
            {
                reference.DisassociatePallet();
            }
            references.Clear();
        }

    }
}
