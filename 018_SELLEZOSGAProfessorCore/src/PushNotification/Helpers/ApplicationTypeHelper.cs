/*
 * Stores the running application's type once and maps types to the numeric codes a service
 * expects.
 */
namespace SELLEZO.SGAProfessor.Core.PushNotification.Helpers
{
	public class ApplicationTypeHelper
	{
		#region Propriedades
		private static ApplicationType _currentApplication;

		public static ApplicationType Current 
		{ 
			set 
			{
				// A value is stored only while the current one is NONE, so after a non-NONE type
				// is set later assignments are ignored.
				if (_currentApplication == ApplicationType.NONE)
				{
					_currentApplication = value;
				}
			}
			get
			{
                return _currentApplication;
			} 
		}
		#endregion

        #region Métodos
        /// <summary>
        /// Converte o tipo de aplicação para o valor de identificação do serviço.
        /// </summary>
        public static int GetServiceValue(ApplicationType applicationType)
        {
			// Example: NOTIFICACAO_SGA_ALUNO gives 1, NOTIFICACAO_SGA_PROFESSOR gives 2, and NONE
			// or any other type gives 0.
			switch (applicationType)
			{
                case ApplicationType.NOTIFICACAO_SGA_ALUNO:
					return 1;
                case ApplicationType.NOTIFICACAO_SGA_PROFESSOR:
					return 2;
				default:
					return 0;
			}
        }
        #endregion
    }
}
