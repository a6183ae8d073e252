// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (Windows-only, not served by any registry here).
// It holds only the members ObreLor calls: a folder picker built on Windows Forms, where a path
// can be typed or pasted, or chosen through FolderBrowserDialog.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>
    /// Shows a Windows Forms box where a path is typed or browsed for. OK with a non-blank path
    /// sets FileName and returns Ok; anything else returns Cancel.
    /// </summary>
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    public class CommonOpenFileDialog : IDisposable
    {
        public bool IsFolderPicker { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            using (Form form = new Form())
            using (TextBox path = new TextBox())
            using (Button browse = new Button())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                form.Text = IsFolderPicker ? "Select Folder" : "Select File";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new System.Drawing.Size(460, 70);

                path.SetBounds(10, 10, 360, 20);
                path.Text = InitialDirectory ?? "";
                browse.SetBounds(376, 8, 74, 24);
                browse.Text = "Browse...";
                browse.Click += (s, e) =>
                {
                    // Browse always picks a folder, even when IsFolderPicker is false, unlike the
                    // library, which then picks files.
                    using (FolderBrowserDialog folder = new FolderBrowserDialog())
                    {
                        if (Directory.Exists(path.Text))
                            folder.SelectedPath = path.Text;
                        if (folder.ShowDialog(form) == DialogResult.OK)
                            path.Text = folder.SelectedPath;
                    }
                };
                ok.SetBounds(296, 40, 74, 24);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                cancel.SetBounds(376, 40, 74, 24);
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;

                form.Controls.AddRange(new Control[] { path, browse, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                if (form.ShowDialog() != DialogResult.OK || path.Text.Trim() == "")
                    return CommonFileDialogResult.Cancel;

                FileName = path.Text.Trim();
                return CommonFileDialogResult.Ok;
            }
        }

        public void Dispose()
        {
        }
    }
}
