/*
 * Shows how many requests have been sent as a count, a percentage and a progress bar. Setup fixes
 * the total and resets the count to zero; each Iterate adds one and redraws at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELROLIX.WebServiceApp.UserControls
{
    /// <summary>
    /// Interaction logic for Progress.xaml
    /// </summary>
    public partial class Progress : UserControl
    {
        private int MaximumNumber;
        private int Index;

        public Progress()
        {
            InitializeComponent();
            Index = 0; 
        }

        public void Setup(int requestCount)
        {
            Index = 0;
            // Estimate calls Setup only after checking that the request count is above zero.
            MaximumNumber = requestCount;
            lblRequests.Text = GetRequestsString();
            progReguests.Value = GetPercentage();
        }

        public void Iterate()
        {
            Index++;
            lblRequests.Text = GetRequestsString();
            progReguests.Value = GetPercentage();
            
            //used to force a render/refresh so that the progress bar updates with seeing an update
            Action EmptyDelegate = delegate() { };
            // Dispatcher.Invoke at Render priority blocks until pending layout and render work has
            // run, so each step shows even while the UI thread is busy sending requests.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, EmptyDelegate);
        }

        private string GetRequestsString()
        {
            return String.Format("Sending Requests {0} of {1} ({2}% Completed):", Index.ToString(), MaximumNumber.ToString(), GetPercentage().ToString());
        }

        private int GetPercentage()
        {
            // Integer cast truncates: with 3 requests and Index 2, 2/3*100 = 66.67 becomes 66.
            return (int)(((double)Index / MaximumNumber) * 100);
        }
    }
}
