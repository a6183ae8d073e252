/*
 * A two-column details list that shows process results, with an icon for each result type. It
 * holds a ProcessResultSet, either its own or one passed to AssignResultSet. Add only records into
 * that set. Rows change only when Render clears them and rebuilds them from the set, filtered to
 * the requested types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObreLor.Controls
{
    public class ResultSetList : ListView
    {
 

        public ProcessResultSet ResultSet
        {
            get
            {
                return resultSet;
            }
        }
        private ProcessResultSet resultSet = new ProcessResultSet();
        private  ImageList imageList;
        private Dictionary<ProcessResultType, string> resultTypeIconMap = new Dictionary<ProcessResultType, string>();

        public ResultSetList()
        {
            this.DoubleBuffered = true;
            this.View = View.Details;
            this.Resize += new EventHandler(ResultSetList_Resize);
            this.Columns.Add("");
            this.Columns.Add("Description");
            this.Columns[0].Width = 20;
            // A width of -2 sizes the last column to fill the rest of the control's width.
            this.Columns[1].Width = -2;
            imageList = new ImageList();
            imageList.Images.Add("exclamation", ObreLor.Properties.Resources.exclamation);
            imageList.Images.Add("error", ObreLor.Properties.Resources.error);
            imageList.Images.Add("accept", ObreLor.Properties.Resources.accept);
            imageList.Images.Add("information", ObreLor.Properties.Resources.information);

            this.SmallImageList = imageList;

            // Each value must match a key added to imageList above. Undefined has no entry, so
            // rendering an Undefined result throws KeyNotFoundException in AddProcessResultToList.
            resultTypeIconMap[ProcessResultType.Success]="accept";
            resultTypeIconMap[ProcessResultType.Warning] = "error";
            resultTypeIconMap[ProcessResultType.Error] = "exclamation";
            resultTypeIconMap[ProcessResultType.Info] = "information";

        }

        /// <summary>
        /// Replaces the held reference, so later Add and Render calls act on the new set. Rows
        /// already shown stay until the next Render.
        /// </summary>
        public void AssignResultSet(ProcessResultSet newResultSet)
        {
            this.resultSet = newResultSet;
        }


        private void AddTestItems()
        {
        }

        public void Add(ProcessResultType resultType, string message)
        {
            this.resultSet.Add(resultType,message);
        }

        /// <summary>
        /// Layout is suspended while rows are cleared and refilled, then resumed once at the end.
        /// Calling with no types gives an empty params array, which leaves the list empty.
        /// </summary>
        public void Render(params ProcessResultType[] resultTypes)
        {
            this.SuspendLayout();
            this.Items.Clear();
            this.resultSet.Iterate(resultTypes, x => AddProcessResultToList(x));
            this.ResumeLayout();
        }

        /// <summary>
        /// The item's own text stays empty, so the narrow first column shows only the icon. The
        /// message goes into the first added subitem, which is the Description column.
        /// </summary>
        private void AddProcessResultToList(ProcessResult result)
        {
            ListViewItem newItem = new ListViewItem();
            newItem.ImageKey = resultTypeIconMap[result.ResultType];
            newItem.SubItems.Add(result.Message);

            this.Items.Add(newItem);
        }

           private void ResultSetList_Resize(object sender, EventArgs e)
        {
        }

    }
}
