namespace ERPView
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// Login first; the main window opens only for a user that passed it.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (FrmLogin login = new FrmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(new FrmMain());
        }
    }
}
