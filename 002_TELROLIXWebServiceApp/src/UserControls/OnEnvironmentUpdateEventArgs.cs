/*
 * Carries an environment's base URL and display name from the environment control to the Entry
 * wizard and on to its subscribers.
 */
using System;

namespace TELROLIX.WebServiceApp.UserControls
{
    public delegate void OnEnvironmentUpdateEventHandler(object sender, OnEnvironmentUpdateEventArgs e);

    public class OnEnvironmentUpdateEventArgs : EventArgs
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

        /// <summary>
        /// The constructor stores the values as given. Environment passes null for both if no radio
        /// button was ever checked.
        /// </summary>
        public OnEnvironmentUpdateEventArgs(string url, string environmentName)
        {
            Url = url;
            EnvironmentName = environmentName;
        }
    }
}
