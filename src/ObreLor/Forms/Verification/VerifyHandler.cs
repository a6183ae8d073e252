using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObreLor.Forms.Verification;

namespace ObreLor.Forms
{
    /// <summary>
    /// Holds the pending state of a form or panel and its children. Confirm asks the user whether
    /// pending edits are applied (MakeChangesEvent) or dropped (CancelEvent) before moving on.
    /// </summary>
    public class VerifyHandler : IVerification
    {
        private bool pending;
        private List<VerifyHandler> children = new List<VerifyHandler>();

        public event Action MakeChangesEvent;
        public event Action CancelEvent;

        public bool SuspendPendingUpdate { get; set; }

        public bool Pending
        {
            get { return pending; }
            set
            {
                // While suspended, loads into the controls do not count as edits.
                if (SuspendPendingUpdate) { return; }
                pending = value;
            }
        }

        public void AddChild(VerifyHandler child)
        {
            children.Add(child);
        }

        private bool AnyPending()
        {
            if (pending) { return true; }
            foreach (VerifyHandler child in children)
            {
                if (child.AnyPending()) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Returns false only when the user cancels; nothing pending returns true without asking.
        /// </summary>
        public bool Confirm(string title, string msg)
        {
            if (!AnyPending()) { return true; }

            switch (MessageBox.Show(msg, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    MakeChanges();
                    return true;
                case DialogResult.No:
                    Cancel();
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Applies pending changes without asking.
        /// </summary>
        public bool ConfirmNoMessage()
        {
            if (AnyPending())
            {
                MakeChanges();
            }
            return true;
        }

        /// <summary>
        /// Pending children apply first, then this handler.
        /// </summary>
        private void MakeChanges()
        {
            foreach (VerifyHandler child in children)
            {
                if (child.AnyPending()) { child.MakeChanges(); }
            }
            if (MakeChangesEvent != null) { MakeChangesEvent(); }
            pending = false;
        }

        private void Cancel()
        {
            foreach (VerifyHandler child in children)
            {
                if (child.AnyPending()) { child.Cancel(); }
            }
            if (CancelEvent != null) { CancelEvent(); }
            pending = false;
        }
    }
}
