using System.Windows;

namespace ValreBex
{
    /// <summary>
    /// The installer's name and version.
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
            VersionLabel.Content = "Version " + typeof(About).Assembly.GetName().Version;
        }
    }
}
