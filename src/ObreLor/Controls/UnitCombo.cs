/*
 * A ComboBox that carries an ActionDataElement and exposes its items, its selection and its
 * enabled state through ISpecialListControl.
 */
using System.Windows.Forms;

using DrawingRectangle = System.Drawing.Rectangle;
using DrawingPoint = System.Drawing.Point;
using DrawingColor = System.Drawing.Color;

namespace ObreLor.Controls
{
    public class UnitCombo : ComboBox, ISpecialListControl
    {
        private System.ComponentModel.IContainer components;

        public UnitCombo()
            : base()
        {
            InitializeComponent();
        }

        public ActionDataElement Data { get; set; }

        #region ISpecialListControl Members

        public int Count
        {
            get
            {
                return Items.Count;
            }
        }

        /// <summary>
        /// Returns a one-element array; it holds -1 when nothing is selected.
        /// </summary>
        public int[] GetSelectedIndexes()
        {
            return new int[] { this.SelectedIndex };
        }

        /// <summary>
        /// The explicit implementation forwards to the control's own Enabled property.
        /// </summary>
        bool ISpecialListControl.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
