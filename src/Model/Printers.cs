/*
 * Holds a printer's IP address, manufacturer and model strings as read/write properties, all set
 * together by the constructor.
 */
using System.Web;
using System.Management;

namespace TestCEF.Model
{
    public class Printers 
    {
        private string ip;
        private string mfg;
        private string mdl;

        /// <summary>
        /// No checks are made: any argument, null included, is stored as given.
        /// </summary>
        public Printers(string strIP,string strMFG, string strMDL)
        {
            ip= strIP;
            mfg= strMFG;
            mdl=strMDL;

        }
        public  string IP
        {
            set { ip= value; }
            get { return ip; }
        }
        public string MFG
        {
            set { mfg= value; }
            get { return mfg; }
        }
        public string MDL
        {
            set { mdl= value; }
            get { return mdl; }
        }

    }
   
  
  
}
