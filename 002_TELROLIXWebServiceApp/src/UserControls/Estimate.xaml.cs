using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using TELROLIX.WebServiceApp.Services;
using System.Windows.Threading;

namespace TELROLIX.WebServiceApp.UserControls
{
    /// <summary>
    /// Interaction logic for Estimate.xaml
    /// </summary>
    public partial class Estimate : UserControl
    {
        /// <summary>
        /// Raised for every environment change relayed from ucEnvironment, so Main can react to the
        /// chosen environment.
        /// </summary>
        public event OnEnvironmentUpdateEventHandler OnEnvironmentUpdate;
        private IEnumerable<XmlDocument>Requests;
        private IEnumerable<XmlDocument> Responses;
        private Services.EstimateService Service;
        
        public string EnvironmentName
        {
            get { return ucEnvironment.EnvironmentName; }
        }

        public string Url
        {
            get { return ucEnvironment.Url;}
        }
        
        /// <summary>
        /// WireEvents runs before LoadInitialView, so the environment relay is attached before any
        /// view is shown.
        /// </summary>
        public Estimate()
        {
            InitializeComponent();
            WireEvents();
            LoadInitialView();
        }

        private void WireEvents()
        {
            //wire up event handler for Envionrment Url Updates
            ucEnvironment.OnEnvironmentUpdate += OnEnvironment_Update;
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
            //simply passes environment (Prod, Test, Dev, Stage) update event up to Main
            OnEnvironmentUpdate(this, new OnEnvironmentUpdateEventArgs(e.Url,e.EnvironmentName));
        }
        
        /// <summary>
        /// Each update replaces Responses with the event's whole collection instead of appending to
        /// it. It also advances the progress bar by exactly one, so the bar reaches 100% only if
        /// the service raises one update per request.
        /// </summary>
        private void OnService_Update(object sender, OnServiceUpdateEventArgs e)
        {
            //Service TELROLIX call is finished and now responses are being recieved
            Responses = e.Responses;
            ucProgress.Iterate();
        }

        /// <summary>
        /// Called from the progress tab, so LoadPreviousStep returns the user to file selection to
        /// try again.
        /// </summary>
        private void OnService_GenericFailure(Exception ex, EventArgs e)
        {
             MessageBox.Show(string.Format("The service returned with this error message: {0}", ex.Message));
             LoadPreviousStep();
        }
        
        /// <summary>
        /// Previous does nothing on the environment tab. Results and progress both go back to file
        /// selection.
        /// </summary>
        private void LoadPreviousStep()
        {
            //basic step UP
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
        /// The Run button is also wired to btnNext_Click, so Run on the file tab starts
        /// LoadProgressView. Next on the results tab does nothing.
        /// </summary>
        private void LoadNextStep()
        {
            //basic step FORWARD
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
            
            //to restart
            LoadInitialView();
        }

        /// <summary>
        /// Client mode skips the environment step entirely. WebServiceHeader shifts the step
        /// numbers down to match.
        /// </summary>
        private void LoadInitialView()
        {
           
            if (Properties.Settings.Default.IsClientMode)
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

        /// <summary>
        /// In client mode there is no environment step to return to, so Previous stays hidden.
        /// </summary>
        private void LoadSelectFileView()
        {
            if (Properties.Settings.Default.IsClientMode)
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
        
        /// <summary>
        /// Builds the requests, sends them and shows progress. The Next button appears only after
        /// SendRequests has returned.
        /// </summary>
        private void LoadProgressView()
        {
            //create the request used for service
            XmlDocumentFactory factory = new XmlDocumentFactory();
            
            try
            {
                // Any read or parse failure leaves Requests null, and only its own message is shown.
                Requests = factory.GetList(ucFileSelection.GetFiles(), "TestShipment", ucFileSelection.IsTest());
            }
            catch
            {
                Requests = null;
                MessageBox.Show("XML read error.  The file(s) specified were not all valid XML files.");
            }
            

            //if request(s) exist go ahead and run the service
            if (Requests != null && Requests.Count() > 0)
            {
                //disable buttons
                //enable only after service runs
                btnPrevious.Visibility = Visibility.Hidden;
                btnNext.Visibility = Visibility.Hidden;
                btnRun.Visibility = Visibility.Hidden;
                btnNew.Visibility = Visibility.Hidden;

                ucHeader.SetHeader("Sending Requests", 3);
                // Setup resets the counter, so a re-run starts again from 0 of N.
                ucProgress.Setup(Requests.Count());
                tiProgress.IsSelected = true;

                //used to force a render so the progress will show
                //otherwise the service TELROLIX call is so fast it seems not to work when TELROLIX URL is supplied
                //have to call service async in order to update the progress bar as the requests finish up
                Action EmptyDelegate = delegate() { };
                tcSteps.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);

                Responses = null;
                Service = new TELROLIX.WebServiceApp.Services.EstimateService(
                                    new TelrolixEstimateWebService.RateEstimateService(),
                                        GetServiceUrl(), Requests);
                Service.OnServiceUpdated += OnService_Update;
                Service.OnServiceGenericError += OnService_GenericFailure;

                Service.SendRequests();
                                
                //enable next button
                btnNext.Visibility = Visibility.Visible;
            }
            else if (Requests != null)
            {
                MessageBox.Show("No files selected.  Request .xml files are required in order to run the web service.");
            }
        }

        /// <summary>
        /// SetHeader with no step shows "FINISHED" and hides the step number.
        /// </summary>
        private void LoadResultsView()
        {
            btnPrevious.Visibility = Visibility.Visible;
            btnNext.Visibility = Visibility.Hidden;
            btnRun.Visibility = Visibility.Hidden;
            btnNew.Visibility = Visibility.Visible;
     
            ucHeader.SetHeader("Results Below");
            // Responses stays null if no update arrived in this run. DisplayResults treats null as
            // an empty list.
            ucResults.DisplayResults(Requests, Responses); //service has been run and results are ready to be displayed
            tiResults.IsSelected = true;
        }

        /// <summary>
        /// Url must not end in a slash, because one is added here before RateEstimateService.asmx.
        /// </summary>
        private string GetServiceUrl()
        {
            return string.Format("{0}/RateEstimateService.asmx", Url);
        }
    }
}
