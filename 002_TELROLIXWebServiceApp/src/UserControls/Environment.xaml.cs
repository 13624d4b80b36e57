/*
 * Lets the user pick a target environment with radio buttons and maps the checked one to an entry
 * service URL from settings, with its name taken from the button's content. In client mode every
 * button is disabled and production is checked. Each Checked event recomputes Url and
 * EnvironmentName and then raises OnEnvironmentUpdate, which the Entry wizard forwards on.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using TELROLIX.WebServiceApp.Properties;

namespace TELROLIX.WebServiceApp.UserControls
{
    public partial class Environment : UserControl
    {
        private string _Url;
        private string _EnvironmentName;

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        public string EnvironmentName
        {
            get { return _EnvironmentName; }
            set { _EnvironmentName = value; }
        }

        public event OnEnvironmentUpdateEventHandler OnEnvironmentUpdate;

        public Environment()
        {
            InitializeComponent();
            
            SetClientMode();
            // Client mode is applied first so the URL is read from the buttons it has just
            // checked.
            SetEnvironment();            
        }

        public void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {            
            // The URI is handed to the operating system, which opens it with its default handler.
            Process.Start(e.Uri.ToString());
        }

        public void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The properties are updated before the event is raised, so subscribers receive the
            // new URL and name.
            SetEnvironment();

            if (OnEnvironmentUpdate != null)
            {
                OnEnvironmentUpdate(this, new OnEnvironmentUpdateEventArgs(Url, EnvironmentName));
            }
        }

        private void SetEnvironment()
        {
            SetProperties();
        }

        private void SetClientMode()
        {
            // Each button is checked for null so that an unassigned control is skipped. Local is
            // checked before production, so production ends up as the last one set.
            if (Settings.Default.IsClientMode)
            {
                if (rdoDevelopmentLocal != null)
                {
                    rdoDevelopmentLocal.IsChecked = true;
                    rdoDevelopmentLocal.IsEnabled = false;
                }

                if (rdoDevelopmentServer != null)
                {
                    rdoDevelopmentServer.IsEnabled = false;
                }

                if (rdoTestServer != null)
                {
                    rdoTestServer.IsEnabled = false;
                }

                if (rdoProductionServer != null)
                {
                    rdoProductionServer.IsChecked = true;
                    rdoProductionServer.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Each checked button overwrites the previous match, so if several read as checked the
        /// later test wins, with production last. If none is checked, the earlier values remain.
        /// </summary>
        private void SetProperties()
        {
            // IsChecked is a nullable bool, and Convert.ToBoolean turns an unset value into false.
            if (rdoDevelopmentLocal != null && Convert.ToBoolean(rdoDevelopmentLocal.IsChecked))
            {
                Url = Settings.Default.LocalDevelopmentEntryUrl;
                EnvironmentName = rdoDevelopmentLocal.Content.ToString();
            }

            if (rdoDevelopmentServer != null && Convert.ToBoolean(rdoDevelopmentServer.IsChecked))
            {
                Url = Settings.Default.ExternalDevelopmentEntryUrl;
                EnvironmentName = rdoDevelopmentServer.Content.ToString();
            }

            if (rdoTestServer != null && Convert.ToBoolean(rdoTestServer.IsChecked))
            {
                Url = Settings.Default.ExternalTestEntryUrl;
                EnvironmentName = rdoTestServer.Content.ToString();
            }

            if (rdoProductionServer != null && Convert.ToBoolean(rdoProductionServer.IsChecked))
            {
                Url = Settings.Default.ExternalProductionEntryUrl;                
                EnvironmentName = rdoProductionServer.Content.ToString();
            }
        }
    }
}
