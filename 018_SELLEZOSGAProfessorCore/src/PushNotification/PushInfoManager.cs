/*
 * Lazily creates one shared PushInfoManager whose Info starts as an empty PushInfo; the
 * constructor is public, so other instances can still be made and do not share Info.
 */
namespace SELLEZO.SGAProfessor.Core.PushNotification
{
    public class PushInfoManager
    {
        #region Inicializador
        public PushInfoManager()
        {
            Info = new PushInfo();
        }

        #endregion

        #region Métodos

        private static PushInfoManager _instance;

        #endregion

        #region Propriedades

        public PushInfo Info { get; set; }

        public static PushInfoManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PushInfoManager();
                }

                return _instance;
            }
        }

        #endregion
    }
}
