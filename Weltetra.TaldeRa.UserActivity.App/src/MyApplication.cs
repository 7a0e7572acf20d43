/*
 * Keeps a single running instance per machine through a named global mutex, then builds and runs
 * App and shows the text of any exception in a message box.
 */
using System;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;
using Weltetra.TaldeRa.UserActivity.App.Properties;

namespace Weltetra.TaldeRa.UserActivity.App {
	public class MyApplication {
        private static Mutex mInstanceMutex;

        [STAThread]
		public static void Main( string[] args ) {
            bool runningAlready;

            MutexSecurity mutexSecurity = new MutexSecurity();
            mutexSecurity.SetAccessRule(new MutexAccessRule("Everyone", MutexRights.FullControl, AccessControlType.Allow));
            // The out flag is true only when this call created the mutex, so false means another
            // process already holds the name.
            mInstanceMutex = new Mutex(true, @"Global\{A54A1024-E74B-449f-8412-85135F0DBB6E}", out runningAlready, mutexSecurity);

            if (!runningAlready)
            {
                MessageBox.Show("You can't run multiple instances of the UserActivity app");
                return;
            }
			try {
				App app = new App();
				app.InitializeComponent();
				app.Run();
			}
			catch ( Exception ex ) {
				MessageBox.Show( ex.ToString() );
			}
		}
	}
}
