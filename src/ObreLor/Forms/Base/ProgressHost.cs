using System;
using System.Windows.Forms;

namespace ObreLor.Forms.Base
{
    /// <summary>
    /// FProgressHost Class
    /// </summary>
    public class ProgressHost
    {
        /// <summary>
        /// Invoked on every Update call; the constructor rejects null, so Update never needs its
        /// own null check.
        /// </summary>
        private Action<string, int> updateAction;

        /// <summary>
        /// Never assigned; the constructor validates the count argument but stores nothing here, so
        /// this field is always zero.
        /// </summary>
        private int count;

        /// <summary>
        /// ProgressHost constructor
        /// </summary>
        /// <param name="srcUpdateAction">Action on Update</param>
        /// <param name="count">Total History Steps</param>
        public ProgressHost(Action<string, int> srcUpdateAction, int count)
        {
            if (srcUpdateAction == null)
            {
                throw new ArgumentException("Update Message Action cannot be null");
            }

            // A count of zero or less is rejected even though Update never compares the step value
            // against it.
            if (count <= 0)
            {
                throw new ArgumentException("Count cannot be less than or equal to 0");
            }

            updateAction = srcUpdateAction;
        }

        /// <summary>
        /// Update the Progress
        /// </summary>
        /// <param name="value">Current History Step</param>
        public void Update(string newMessage, int value)
        {
            updateAction(newMessage, value);
        }
    }
}
