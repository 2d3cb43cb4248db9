using System;
using System.Windows.Forms;
using SSiCERAL.ActiveSync;

namespace XgaCSharp.TouchScreenScanning
{
    /// <summary>
    /// Holds one sync instance for the whole process. Every user of GetInstance shares its
    /// connection state.
    /// </summary>
    class StaticRapi
    {
        /// <summary>
        /// Gets better performace with a static rapi, static constructors were not ideal becasue 
        /// they were always called when accessing anything in the ActiveSyncScan class,
        /// and we neeed rapi objects only sometimes.  So just this is a MUCH better solution
        /// for us and should give good performance across our standard app.
        /// </summary>
        static readonly RAPI rapi;

        /// <summary>
        /// Runs once, on first use. If it throws, every later access to this class fails as well.
        /// </summary>
        static StaticRapi()
        {
            try
            {
                rapi = new RAPI();
            }
            catch (Exception)
            {
                // intercept exception because this is such an oddly specific access message
                // if exception does occur look here for an explanation to the user.
                // the rapi.dll file is dependant on a registry token explained at
                // http://msdn.microsoft.com/en-us/library/ms836609.aspx "Installing RAPI"
                // 
                // The rapi.dll fixes this hole by writing the registry key on load
                // nonetheless there is an outside chance this will occur (file ownership changes etc.)
                // and the error message should get the user working.  

                MessageBox.Show("Mobile Device Center or Active Sync could not start. \n" +
                    "Make sure Mobile Device Center is installed on Windows Vista or newer. \n" +
                    "Make sure Active Sync is installed on Windows XP or older. \n" +
                    "On Windows Vista or newer, you can install Mobile Device Center by plugging your BELLATIX device to the PC by USB.", 
                    "RAPI could not open", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                throw;
            }
        }

        public static RAPI GetInstance()
        {
            return rapi;
        }
    }
}
