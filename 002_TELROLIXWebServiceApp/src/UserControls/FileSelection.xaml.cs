/*
 * Lets the user pick either one file or one directory of request files, and reports the chosen
 * paths and the matching test flag to the caller. The two inputs exclude each other: text in one
 * path box clears and disables the other side's box, browse button and checkbox, and clearing it
 * enables them again. GetFiles and IsTest both read whichever box holds text, with the file box
 * taking precedence.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using Microsoft.Win32;

namespace TELROLIX.WebServiceApp.UserControls
{
    /// <summary>
    /// Interaction logic for FileSelection.xaml
    /// </summary>
    public partial class FileSelection : UserControl
    {
        public FileSelection()
        {
            InitializeComponent();
        }

        private void btnSelectFile_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns a nullable bool, so the comparison with true treats both cancel
            // and null as no selection.
            OpenFileDialog dialog = new OpenFileDialog();

            if (dialog.ShowDialog() == true)
            {
                txtFilePath.Text = dialog.FileName;
            }
        }

        private void btnSelectDirectory_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            // The dialog result is ignored and SelectedPath is checked instead, so only a
            // non-empty path replaces the current directory text.
            dialog.ShowDialog();

            if (dialog.SelectedPath != "")
            {
                txtDirectoryPath.Text = dialog.SelectedPath;
            }
        }

        private void txtFilePath_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtFilePath.Text != "")
            {
                //disable directory things
                btnSelectDirectory.IsEnabled = false;
                txtDirectoryPath.IsEnabled = false;
                // Clearing the directory text raises txtDirectoryPath_TextChanged with empty text,
                // which re-enables the file controls; they are already enabled here, so the file
                // path stays usable.
                txtDirectoryPath.Text = "";
                chkTestDirectory.IsEnabled = false;
            }
            else
            {
                //enable directory things
                btnSelectDirectory.IsEnabled = true;
                txtDirectoryPath.IsEnabled = true;
                chkTestDirectory.IsEnabled = true;
            }
        }

        private void txtDirectoryPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtDirectoryPath.Text != "")
            {
                //disable file things
                btnSelectFile.IsEnabled = false;
                txtFilePath.IsEnabled = false;
                txtFilePath.Text = "";
                chkTestFile.IsEnabled = false;
            }
            else
            {
                //enable file things
                btnSelectFile.IsEnabled = true;
                txtFilePath.IsEnabled = true;
                chkTestFile.IsEnabled = true;
            }
        }

        /// <summary>
        /// Returns a one-item list for a file path, the directory's top-level files (any extension,
        /// enumerated lazily) for a directory path, or null when both boxes are empty.
        /// </summary>
        public IEnumerable<string> GetFiles()
        {
            if (txtFilePath.Text != "")
            {
                return new List<string> { txtFilePath.Text };
            }
            else if (txtDirectoryPath.Text != "")
            {
                return Directory.EnumerateFiles(txtDirectoryPath.Text);
            }
            else return null;
        }

        public bool IsTest()
        {
            if (txtFilePath.Text != "")
            {
                // An indeterminate (null) checkbox falls through, and ends at false unless the
                // other box also holds text.
                if (chkTestFile.IsChecked != null)
                    return (bool)chkTestFile.IsChecked;
            }
            if (txtDirectoryPath.Text != "")
            {
                if (chkTestDirectory.IsChecked != null)
                    return (bool)chkTestDirectory.IsChecked;
            }
            return false;
       }
    }
}
