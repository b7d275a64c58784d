/*
 * Holds the credentials a login screen edits: Username and Password raise a change notification on
 * every set, while UserId is a plain auto-property that raises none.
 */
using System;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.Framework.Mobile.Core.ViewModels.Login
{
    public class SELLEZOLoginInfoViewModel : SELLEZOBaseViewModel
    {
        #region Variáveis

        private String _username;
        private String _password;

        #endregion

        #region Propriedades

        public String UserId { get; set; }

        public String Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
                // Notifies even when the new value equals the old one, since no comparison is made
                // before raising.
                RaisedPropertyChanged(() => Username);
            }
        }

        public String Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                RaisedPropertyChanged(() => Password);
            }
        }

        #endregion
    }
}
