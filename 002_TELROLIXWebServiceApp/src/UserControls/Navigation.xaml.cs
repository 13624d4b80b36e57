/*
 * Shows a panel of navigation buttons where the clicked one becomes the selected view. Clicking
 * disables that button, re-enables the others, and raises OnNavigationUpdate with the button's
 * CommandParameter text as the service name, for a listener to switch views.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TELROLIX.WebServiceApp.UserControls
{
    public delegate void OnNavigationUpdateEventHandler(object sender, OnNavigationUpdateEventArgs e);

    public class OnNavigationUpdateEventArgs : EventArgs 
    {
        /// <summary>
        /// Carries the clicked button's CommandParameter text unchanged.
        /// </summary>
        public string ServiceName {get;set;}
        
        public OnNavigationUpdateEventArgs(string serviceName)
        {
            ServiceName = serviceName;
        }

    }

    /// <summary>
    /// Interaction logic for Navigation.xaml
    /// </summary>
    public partial class Navigation : UserControl
    {
        public event OnNavigationUpdateEventHandler OnNavigationUpdate;

        public Navigation()
        {
            InitializeComponent();
        }
        
        private void Nav_Click(object sender, RoutedEventArgs e)
        {
            //disable button and enable all the rest
            Button button = (Button)sender;
            SetButtonSelectedButton(button);
            
            //send message to main to show new view
            OnNavigationUpdated(button.CommandParameter.ToString());
        }

        private void OnNavigationUpdated(string serviceName)
        {
             // The event is raised only when a listener is attached, so clicks with no subscriber
             // just update the button states.
             if (OnNavigationUpdate != null)
                 OnNavigationUpdate(this, new OnNavigationUpdateEventArgs(serviceName));
        }

        private void SetButtonSelectedButton(Button button)
        {
            // Only direct logical children of pnlNavButtons are visited, so buttons nested inside
            // other containers keep their state.
            foreach (object item in LogicalTreeHelper.GetChildren(pnlNavButtons))
            {
                // The exact type comparison skips controls derived from Button.
                if (item.GetType() == typeof(Button))
                {
                   
                        Button navButton = (Button)item;
                        if (navButton == button)
                        {
                            // A disabled button marks the current view and blocks a repeat click
                            // on it.
                            navButton.IsEnabled = false;
                        }
                        else
                        {
                            navButton.IsEnabled = true;
                        }
                        
                    
                }
            }
        }
    }
}
