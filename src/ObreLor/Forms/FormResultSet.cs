/*
 * Shows a ProcessResultSet in a dialog with a headline message and a list that can be expanded and
 * filtered. The constructor passes the set to the embedded list control, then sets the checkboxes,
 * message and collapsed layout from the number of results of each type. Each type checkbox
 * re-filters the list through RefreshList, which renders only the checked types. The toggle button
 * switches between a collapsed view showing only the message panel and an expanded view, by
 * locking and restoring the form height. UpdateShowMore depends on the starting sizes the
 * constructor records before calling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ObreLor.Controls;

namespace ObreLor.Forms
{
    // Form to display any ProcessResultSet, useful for any application which uses ProcessResult objects on it's own
    public partial class FormResultSet : Form
    {
        /// <summary>
        /// False means the options row and the list are hidden because the form height is locked.
        /// </summary>
        bool showingMore;
        /// <summary>
        /// The designer's minimum size, put back whenever the form expands.
        /// </summary>
        Size initialMinimumSize;
        int initialMainHeight;
        /// <summary>
        /// Re-read on every collapse, so expanding adds back exactly the height that was removed.
        /// </summary>
        int initialOptionsHeight;
        int initialResultHeight;

        public ResultSetList ResultSetList { get { return resultSetList; } }

        public string SuccessMessage = "The process completed successfully";
        public string WarningMessage = "The process completed with warning messages";
        public string ErrorMessage = "The process completed with errors";

        public FormResultSet(ProcessResultSet srcResultSet)
        {
            // Basic form setup
            InitializeComponent();

            // We cannot handle nulls yet since node colors depend on the ProcessResult.ResultType property
            if (srcResultSet == null)
            {
                throw new ArgumentException("Null Result Set Not Yet Supported");
            }

            // Assign the result set
            resultSetList.AssignResultSet(srcResultSet);

                this.AcceptButton = btnOK;

                // These sizes must be recorded before UpdateShowMore first shrinks the form.
                initialMinimumSize = MinimumSize;

                initialMainHeight = panelMain.Height;
                initialOptionsHeight = panelOptions.Height;
                initialResultHeight = resultSetList.Height;

                showingMore = false;

            // A checkbox whose value changes here raises CheckedChanged and so calls RefreshList,
            // which means the list may render more than once during construction.
            UpdateCheckboxes();
            UpdateMessage();
            UpdateShowMore();
            RefreshList();
        }

        void UpdateCheckboxes()
        {
            // A type's box is checked and enabled only if the set has at least one result of that
            // type. For example, with no errors, Errors is unchecked and disabled.
            cbShowErrors.Enabled = cbShowErrors.Checked = resultSetList.ResultSet.GetTypeCount(ProcessResultType.Error) > 0;
            cbShowSuccess.Enabled = cbShowSuccess.Checked = resultSetList.ResultSet.GetTypeCount(ProcessResultType.Success) > 0;
            cbShowWarnings.Enabled = cbShowWarnings.Checked = resultSetList.ResultSet.GetTypeCount(ProcessResultType.Warning) > 0;
            chkShowInfo.Enabled = chkShowInfo.Checked = resultSetList.ResultSet.GetTypeCount(ProcessResultType.Info) > 0;
        }

        void UpdateMessage()
        {
            // Errors take precedence over warnings. A set with only Info results, or with none,
            // shows the success message.
            if (resultSetList.ResultSet.GetTypeCount(ProcessResultType.Error) > 0)
            {
                lblResultMessage.Text = ErrorMessage;
            }
            else if (resultSetList.ResultSet.GetTypeCount(ProcessResultType.Warning) > 0)
            {
                lblResultMessage.Text = WarningMessage;
            }
            else
            {
                lblResultMessage.Text = SuccessMessage;
            }
        }

        void UpdateShowMore()
        {
            if (showingMore)
            {
                btnToggleShow.Text = "Show Less";
                // Lifts the height cap that the collapsed state set, so the form can grow.
                MaximumSize = new Size(int.MaxValue, int.MaxValue);
                Height += initialOptionsHeight + initialResultHeight;
                this.MinimumSize = initialMinimumSize;
            }
            else
            {
                btnToggleShow.Text = "Show More";
                initialOptionsHeight = panelOptions.Height;
                initialResultHeight = resultSetList.Height;

                // Example: Height 400, options 23 and list 208 give 169. Minimum and maximum
                // height both become 169, so the form fits only the message panel.
                int newMinHeight = Height - (initialOptionsHeight + initialResultHeight);
                MinimumSize = new Size(initialMinimumSize.Width, newMinHeight);
                MaximumSize = new Size(int.MaxValue, newMinHeight);
            }
        }

        // Public function so that OnLogCall events can initiate a refresh
        public void RefreshList()
        {
            // With every box unchecked, an empty array is passed to Render.
            List<ProcessResultType> visibleList = new List<ProcessResultType>();
            if (cbShowSuccess.Checked)
            {
                visibleList.Add(ProcessResultType.Success);
            }
            if (cbShowWarnings.Checked)
            {
                visibleList.Add(ProcessResultType.Warning);
            }
            if (cbShowErrors.Checked)
            {
                visibleList.Add(ProcessResultType.Error);
            }
            if (chkShowInfo.Checked)
            {
                visibleList.Add(ProcessResultType.Info);
            }

            // Render the result
            resultSetList.Render(visibleList.ToArray());
        }

        private void cbShowErrors_CheckedChanged(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void cbShowWarnings_CheckedChanged(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void cbShowSuccess_CheckedChanged(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void chkShowInfo_CheckedChanged(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnToggleShow_Click(object sender, EventArgs e)
        {
            // Flip the state first, because UpdateShowMore reads it to decide whether to grow or
            // shrink.
            showingMore = !showingMore;
            UpdateShowMore();
        }

        private void FormResultSet_Shown(object sender, EventArgs e)
        {
        }
    }
}
