using System.Windows;

namespace VeltaRo { 

    public class App : Application { 

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }
        
        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main() {

            SplashScreen splash = new SplashScreen("images/brinotia%20modder%20new%20small.png");
            splash.Show(true);
            VeltaRo.App app = new VeltaRo.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
