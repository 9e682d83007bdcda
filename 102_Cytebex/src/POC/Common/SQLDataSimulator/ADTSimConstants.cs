/*
 * Reads the simulator's two settings from appSettings: the input root folder and the pause between
 * file copies. Both are read again on each property access, so nothing is cached.
 */
using System;
using System.Configuration;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class ADTSimConstants
    {
        // the path should contain A01/A02/JRN_path
        public static string ADTInputRoot
        {
            get
            {
                return ConfigurationManager.AppSettings["ADT_SIM_INPUT_FILE_ROOT"].ToString();
            }
        }


        public static int Interval
        {
            get
            {
                string result = ConfigurationManager.AppSettings["ADT_SIM_FILE_COPY_INTERVAL"].ToString();
                // An empty setting keeps the default of 1. A non-numeric or out-of-range value
                // prints the error and the bad value, then ends the process with exit code 0.
                int interval = 1;
                try 
	            {	 
		            if (!string.IsNullOrEmpty(result))
                    {
                        interval = int.Parse(    result);
                    }
	            }
	            catch (Exception  ex)
	            {
             	    Console.WriteLine(ex.Message);
                    Console.WriteLine("app.config parameter: ADT_SIM_FILE_COPY_INTERVAL expects a number. Your value ={0} ", result);
                    Environment.Exit( 0 );
		            
	            }

                return interval;
            }
        }
    }
}
