/*
 * Enforces a single running instance through a named mutex and sets a custom date culture on the
 * UI thread. It then asks FileOp.Proceed for a licence status and runs the main form only when
 * that status is "GREEN". Any other status, or any exception during startup, runs the Registration
 * form instead.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace MobileExtractorPro
{
     
    static class Program
    {
        /// <summary>
        /// Held in a static field so the mutex stays referenced, and owned, for the life of the
        /// process.
        /// </summary>
        static Mutex mutex;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                bool createdNew;
                mutex = new Mutex(true, "Mobile No Extractor Pro", out createdNew);
                // A second copy finds the name already taken and leaves Main before any form is
                // shown.
                if (!createdNew)
                {
                    // app is already running! 
                    return;
                }
            }
            catch
            {
            }
            try
            {
                var culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                culture.DateTimeFormat.ShortDatePattern = "dd-MMM-yyyy";
                culture.DateTimeFormat.LongTimePattern = "";
                Thread.CurrentThread.CurrentCulture = culture;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
               
                FileOp fo = new FileOp();
                String status = fo.Proceed();
                GC.Collect();
                if (status == "GREEN") // GREEN
                {
                    Application.Run(new frmMobileExtractorPro());
                }
                else
                {
                    Application.Run(new Registration());   
                }
            }
            catch (Exception)
            {
                Application.Run(new Registration());
            }
        }
    }
}
