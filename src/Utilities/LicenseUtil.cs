/*
 * Decides whether the license has to be shown, by comparing the running deployment version with
 * the version saved in user settings on acceptance. Accepting stores the current version, so the
 * text appears again after a new version is deployed.
 */
using System;
using System.Deployment.Application;

namespace GalreLia.Utilities
{
    public class LicenseUtil
    {
        private string _forVersion = "";
        
        public LicenseUtil()
        {
            _forVersion = "debug";
            // CurrentDeployment throws when the application was not network-deployed, so the
            // version then stays "debug".
            try { _forVersion = ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString(); }
            catch (Exception) { }
        }

        #region Properties
        public string Version
        {
            get
            {
                return _forVersion;
            }
        }

        public bool NeedToShowIt
        {
            get
            {
                return GalreLia.Properties.Settings.Default.ELLATORAcceptedVersion != _forVersion;
            }
        }
        #endregion

        #region Action
        public void AcceptLicense()
        {
            GalreLia.Properties.Settings.Default.ELLATORAcceptedVersion = _forVersion;
            // Without Save the acceptance would only last for this session.
            GalreLia.Properties.Settings.Default.Save();
        }
        #endregion

        #region Actual License Text
        public string LicenseText
        {
            get
            {
                // The translated template receives the version as its {0} argument.
                return string.Format(TranslationManager.Translate("LICWINLicense"), _forVersion);
            }
        }

        #endregion
    }
}
