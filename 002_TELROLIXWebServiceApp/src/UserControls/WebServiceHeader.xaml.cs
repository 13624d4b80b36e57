/*
 * Shows the wizard header: a step label with a two-character step number, or a finished label with
 * the number hidden, plus a description. Callers pass a step to SetHeader, and step 0 (also the
 * one-argument overload) means finished.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELROLIX.WebServiceApp.UserControls
{
    /// <summary>
    /// Interaction logic for WebServiceHeader.xaml
    /// </summary>
    public partial class WebServiceHeader : UserControl
    {
        /// <summary>
        /// Reads and writes the service description label, separate from the step description set
        /// by SetHeader.
        /// </summary>
        public string Text
        {
            get
            {
                return lblWebServiceDescription.Text;
            }
            set
            {
                lblWebServiceDescription.Text = value;
            }
        }
        public WebServiceHeader()
        {
            InitializeComponent();
        }

        public void SetHeader(string description)
        {
            SetHeader(description, 0);
        }

        public void SetHeader(string description, int step)
        {
            lblStepDescription.Text = description;

            if (step != 0)
            {
                lblStep.Text = "STEP ";
                // The number label is shown again here because a previous finished header hid it.
                lblStepNumber.Visibility = Visibility.Visible;
                lblStepNumber.Text = GetStepString(step);
            }
            else
            {
                lblStep.Text = "FINISHED";
                lblStepNumber.Visibility = Visibility.Hidden;
            }
        }

        private string GetStepString(int step)
        {
            if (Properties.Settings.Default.IsClientMode)
            {
                // In client mode Estimate skips the environment step, so numbers move down one:
                // Select Files, step 2, shows "01" here and "02" otherwise.
                return String.Format("0{0}", step - 1);
            }
            else return String.Format("0{0}", step);
        }
    }
}
