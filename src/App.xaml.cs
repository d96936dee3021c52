using System.Collections.Generic;
using System.Windows;

namespace errmsg
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private List<string> files = new List<string>();

        /// <summary>
        /// Filled from the command line in the order given, switch first. ErrMsgCmdLineParser.Parse
        /// rejects lists with fewer than two entries, so a switch alone is not enough.
        /// </summary>
        public List<string> Files { get => files; set => files = value; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Do Dot NET Verion check
            if (!Utillity.IsDotNetVersionInstalled())
            {
                Current.Shutdown(); 
            }

            // collect the command line arguments; without any we exit silently
            if (e.Args.Length > 0)
            {
                foreach (string arg in e.Args)
                {
                    files.Add(arg);
                }
            }
            else
            {
                Current.Shutdown();
            }
        }
    }
}
