/*
 * Holds the licence, authorisation code, data path and export location passed to the constructor
 * and returns each one unchanged through its getter. There are no setters and the fields are
 * private, so the values stay fixed once the object is built.
 */
namespace CalriLor
{
    public class ConfigSettings //stores the configurations used to initialize the program.
    {
        private string license;
        private string authCode;
        private string dataPath;
        private string exportFileLocation;

        /// <summary>
        /// No checks are made, so null or empty values are stored as given.
        /// </summary>
        public ConfigSettings(string license, string authCode, string dataPath, string exportFileLocation)
        {
            this.license = license;
            this.authCode = authCode;
            this.dataPath = dataPath;
            this.exportFileLocation = exportFileLocation;
        }   

        public string GetLicense()
        {
            return license;
        }

        public string GetAuthCode()
        {
            return authCode;
        }

        public string GetDataPath()
        {
            return dataPath;
        }

        public string GetExportFileLocation()
        {
            return exportFileLocation;
        }
    }
}
