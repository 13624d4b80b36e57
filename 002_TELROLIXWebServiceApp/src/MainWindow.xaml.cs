/*
 * Hosts one content area, whose view the navigation control picks, and keeps the window title in
 * step with the environment chosen in the Estimate and Entry views. Those two views are built once
 * with the window and reused, so a view keeps its state when the user switches back to it. The
 * Settings view and the welcome text are built anew on each visit. The title is set from two
 * places: ShowView sets it from the view being shown, and the environment event sets it whenever
 * either view raises it.
 */
using System.Windows;
using System.Windows.Controls;
using TELROLIX.WebServiceApp.Properties;
using TELROLIX.WebServiceApp.UserControls;

namespace TELROLIX.WebServiceApp
{
    /// <summary>
    /// Shows the view that the navigation names, and the environment chosen in a wizard in the title.
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string AppTitle = "TELROLIX Web Service App";
        private Estimate ucEstimate = new Estimate();
        private Entry ucEntry = new Entry();

        public MainWindow()
        {
            InitializeComponent();
            ucNavigation.OnNavigationUpdate += OnNavigationUpdate;
            ucEstimate.OnEnvironmentUpdate += OnEnvironmentUpdate;
            ucEntry.OnEnvironmentUpdate += OnEnvironmentUpdate;
            // Any name other than Estimate, Entry or Settings falls to the default case, so
            // "Welcome" shows the welcome text.
            ShowView("Welcome");
        }

        private void OnNavigationUpdate(object sender, OnNavigationUpdateEventArgs e)
        {
            ShowView(e.ServiceName);
        }

        private void OnEnvironmentUpdate(object sender, OnEnvironmentUpdateEventArgs e)
        {
            SetTitle(e.EnvironmentName);
        }

        private void ShowView(string serviceName)
        {
            switch (serviceName)
            {
                case "Estimate":
                    ccContent.Content = ucEstimate;
                    SetTitle(ucEstimate.EnvironmentName);
                    break;
                case "Entry":
                    ccContent.Content = ucEntry;
                    SetTitle(ucEntry.EnvironmentName);
                    break;
                case "Settings":
                    ccContent.Content = GetSettingsView();
                    // Passing null makes SetTitle fall back to the bare application title.
                    SetTitle(null);
                    break;
                default:
                    ccContent.Content = new TextBlock
                    {
                        Margin = new Thickness(10),
                        TextWrapping = TextWrapping.Wrap,
                        Text = "Welcome to the TELROLIX Web Service App. Choose Estimate to get rate estimates "
                            + "or Entry to submit shipments from request files, or Settings to see the current settings."
                    };
                    SetTitle(null);
                    break;
            }
        }

        private void SetTitle(string environmentName)
        {
            // A null or empty name gives just the app title; a name such as "Test" gives "TELROLIX
            // Web Service App - Test".
            Title = string.IsNullOrEmpty(environmentName) ? AppTitle : string.Format("{0} - {1}", AppTitle, environmentName);
        }

        private UIElement GetSettingsView()
        {
            // The settings are read again on each visit, from the one shared instance.
            Settings settings = Settings.Default;
            return new TextBox
            {
                Margin = new Thickness(10),
                IsReadOnly = true,
                Text = string.Join(System.Environment.NewLine,
                    "Client mode: " + settings.IsClientMode,
                    "Development (Local): " + settings.LocalDevelopmentEntryUrl,
                    "Development Server: " + settings.ExternalDevelopmentEntryUrl,
                    "Test Server: " + settings.ExternalTestEntryUrl,
                    "Production Server: " + settings.ExternalProductionEntryUrl)
            };
        }
    }
}
