/*
 * Links a recordable to a move callback and an optional parent object. The constructor registers
 * the observer with the recordable through Associate, and DisassociateBlock undoes that, passing
 * its consolidate flag on.
 */
using System;

namespace ObreLor.Records
{
    public class RecordableObserver
    {
        public RecordableMove RecordableMoveAction;
        public Recordable Data;

        public System.Action removeAction;

        private Object parent;
        public Object Parent { get { return this.parent; } }

        public RecordableObserver(Recordable newBlock, RecordableMove moveAction, Object srcParent = null)
        {
            this.Data = newBlock;
            this.RecordableMoveAction = moveAction;
            this.Data.Associate(this);
            this.parent = srcParent;
        }

        public void DisassociateBlock(bool consolidate = false)
        {
            this.Data.Disassociate(this, consolidate);
        }
    }
}
