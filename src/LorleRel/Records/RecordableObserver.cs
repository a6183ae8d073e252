using System;

namespace LorleRel.Records
{
    //	Tracks Blocks via hardcoded file-offset references
    //	Utilizes RecordableMove delegate as hardcoded offset referencing their relevant owner set
    public class RecordableObserver
    {
        public RecordableMove RecordableMoveAction;
        public Recordable Data;
        public Action removeAction; //	Pass on 'removal' logic from parent (Used for pinpointing Disassociate source)
        private object parent = null;
        public object Parent
        { get { return parent; } }

		//	Constructors
        public RecordableObserver(Recordable newBlock, RecordableMove moveAction, object srcParent = null)
        {
            Data = newBlock;
            RecordableMoveAction = moveAction;
            Data.Associate(this);
            parent = srcParent;
        }

        public void DisassociateBlock(bool consolidate = false)
        {
            Data.Disassociate(this, consolidate);
        }
    }
}
