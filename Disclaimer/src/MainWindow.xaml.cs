using System.Windows;

namespace Disclaimer
{
    /// <summary>
    /// The terms window shown on a first start. It only sets Disclaimer_Globals; the program that
    /// opened it polls those flags.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void AcceptBtn_Click(object sender, RoutedEventArgs e)
        {
            Disclaimer_Globals.IsTermsAccepted = true;
            Disclaimer_Globals.IsFirstTimeLogin = false;
            Disclaimer_Globals.CompletedDisclaimer = true;
            this.Close();
        }

        // Nothing is accepted; the disclaimer checker's timeout then ends the program.
        private void DeclineBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
