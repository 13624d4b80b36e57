/*
 * Runs a tabbed wizard for sending shipment request files: pick an environment, select files, send
 * them while progress is shown, then view results. In client mode the wizard starts at file
 * selection and hides the way back to the environment step. The Next, Previous and New buttons
 * move between tabs, and each view method sets which buttons are visible. Sending calls
 * EntryService on the UI thread. Its update events advance the progress bar and keep the latest
 * responses, which the results tab shows beside the requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using TELROLIX.WebServiceApp.Services;
using TELROLIX.WebServiceApp.Properties;
using TelrolixEntryWebService = TELROLIX.SubmitShipment.TELROLIX_WebShipment;

namespace TELROLIX.WebServiceApp.UserControls
{
    public partial class Entry : UserControl
    {
        /// <summary>
        /// This is null after a file read error. It is otherwise the list built from the selected
        /// files.
        /// </summary>
        private IEnumerable<XmlDocument> Requests;
        private IEnumerable<XmlDocument> Responses;
        /// <summary>
        /// A new service is created for every run, so handlers from an earlier run are never
        /// attached to it.
        /// </summary>
        private EntryService Service;

        public event OnEnvironmentUpdateEventHandler OnEnvironmentUpdate;

        public string EnvironmentName
        {
            get { return ucEnvironment.EnvironmentName; }
        }

        public string Url
        {
            get { return ucEnvironment.Url; }
        }

        public Entry()
        {
            InitializeComponent();
            WireEvents(); 
            LoadInitialView();
        }

        private void WireEvents()
        {
            ucEnvironment.OnEnvironmentUpdate += new OnEnvironmentUpdateEventHandler(OnEnvironment_Update);
        }

        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        { 
            LoadPreviousStep();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            LoadNextStep();
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            LoadNewStep();
        }

        private void OnEnvironment_Update(object sender, OnEnvironmentUpdateEventArgs e)
        {   
            // Re-raises the environment control's change with this control as sender, copying the
            // URL and name.
            OnEnvironmentUpdate(this, new OnEnvironmentUpdateEventArgs(e.Url, e.EnvironmentName));
        }

        private void OnService_Update(object sender, OnServiceUpdateEventArgs e)
        {
            // The latest list replaces the old one on each reply, and the progress bar moves one
            // step for each non-null reply.
            Responses = e.Responses;
            ucProgress.Iterate();
        }

        private void OnService_GenericFailure(Exception ex, System.EventArgs e)
        {
            MessageBox.Show(string.Format("The service returned with this error message: {0}", ex.Message));
            // An error arrives while the progress tab is selected, so this returns the wizard to
            // file selection.
            LoadPreviousStep();
        }

        /// <summary>
        /// Previous from the environment tab does nothing. The progress and results tabs both go
        /// back to file selection.
        /// </summary>
        private void LoadPreviousStep()
        {
            if (tcSteps.SelectedItem == tiSelectFiles)
            {
                LoadEnvironmentView();
            }
            else if (tcSteps.SelectedItem == tiResults || tcSteps.SelectedItem == tiProgress)
            {
                LoadSelectFileView();
            }
        }

        /// <summary>
        /// No branch handles the results tab, so Next there does nothing. Starting over goes
        /// through New.
        /// </summary>
        private void LoadNextStep()
        {
            if (tcSteps.SelectedItem == tiEnvironment)
            {
                LoadSelectFileView();
            }
            else if (tcSteps.SelectedItem == tiSelectFiles)
            {
                LoadProgressView();
            }
            else if (tcSteps.SelectedItem == tiProgress)
            {
                LoadResultsView();
            }
        }

        private void LoadNewStep()
        {
            LoadInitialView();
        }

        private void LoadInitialView()
        {
            // Client mode skips the environment step because the environment control locks the
            // choice there.
            if (Settings.Default.IsClientMode)
            {
                LoadSelectFileView();
            }
            else
            {
                LoadEnvironmentView();
            }
        }

        private void LoadEnvironmentView()
        {
            btnPrevious.Visibility = Visibility.Hidden;
            btnNext.Visibility = Visibility.Visible;
            btnRun.Visibility = Visibility.Hidden;
            btnNew.Visibility = Visibility.Hidden;

            ucHeader.SetHeader("Select An Environment", 1);
            tiEnvironment.IsSelected = true;
        }

        private void LoadSelectFileView()
        {
            // In client mode there is no environment step to return to, so Previous stays hidden.
            if (Settings.Default.IsClientMode)
            {
                btnPrevious.Visibility = Visibility.Hidden;
            }
            else
            {
                btnPrevious.Visibility = Visibility.Visible;
            }

            btnNext.Visibility = Visibility.Hidden;
            btnRun.Visibility = Visibility.Visible;
            btnNew.Visibility = Visibility.Hidden;

            ucHeader.SetHeader("Select Files", 2);
            tiSelectFiles.IsSelected = true;
        }

        private void LoadProgressView()
        {
            XmlDocumentFactory factory = new XmlDocumentFactory();
            // On a read error Requests is cleared, so no earlier run's requests are sent again.
            try
            {
                Requests = factory.GetList(ucFileSelection.GetFiles(), "TestShipment", ucFileSelection.IsTest());
            }
            catch
            {
                Requests = null;
                MessageBox.Show("XML read error.  The file(s) specified were not all valid XML files.");
            }

            // An empty selection shows a message here. After a read error Requests is null, so the
            // else-if keeps a second message from appearing.
            if (Requests != null && Requests.Count() > 0)
            {
                btnPrevious.Visibility = Visibility.Hidden;
                btnNext.Visibility = Visibility.Hidden;
                btnRun.Visibility = Visibility.Hidden;
                btnNew.Visibility = Visibility.Hidden;

                ucHeader.SetHeader("Sending Requests", 3);

                ucProgress.Setup(Requests.Count());
                tiProgress.IsSelected = true;

                System.Action action = delegate
                { };
                // An empty action is invoked at Render priority so that earlier layout and render
                // work runs first. This lets the progress tab appear before the blocking send.
                tcSteps.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, action);

                // Clearing this keeps an earlier run's responses out of the results when no reply
                // arrives.
                Responses = null;
                Service = new EntryService(new TelrolixEntryWebService.WebShipmentService(), GetServiceUrl(), Requests);
                Service.OnServiceUpdated += new OnServiceUpdateHandler(OnService_Update);
                Service.OnServiceGenericError += new OnServiceGenericErrorHandler(OnService_GenericFailure);
                // The call blocks until every request has been sent or one throws. Progress
                // updates come from events raised during it.
                Service.SendRequests();

                // Next appears only once sending has returned, and that happens after an error as
                // well.
                btnNext.Visibility = Visibility.Visible;
            }
            else if (Requests != null)
            {
                MessageBox.Show("No files selected.  Request .xml files are required in order to run the web service.");
            }
        }

        private void LoadResultsView()
        {
            btnPrevious.Visibility = Visibility.Visible;
            btnNext.Visibility = Visibility.Hidden;
            btnRun.Visibility = Visibility.Hidden;
            btnNew.Visibility = Visibility.Visible;            

            ucHeader.SetHeader("Results Below");

            // Responses can be null here if no request got a non-null reply.
            ucResults.DisplayResults(Requests, Responses);
            tiResults.IsSelected = true;
        }

        private string GetServiceUrl()
        {
            // Appends "/WebShipmentService.asmx" to the environment's base URL. A base URL ending
            // in a slash would give a double slash.
            return string.Format("{0}/WebShipmentService.asmx", Url);
        }
    }
}
