/*
 * Persists the professor's session and app state as key/value settings: each static property maps
 * one key constant to an ISMCSettings entry, reading with a typed default and writing through
 * AddOrUpdateValue. Nothing is cached in the class, so every get and set goes straight to the
 * settings store and is seen by every later read. ValidarToken ties the stored credentials to
 * AutenticacaoHelper and writes the refreshed token back into Token.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using System;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public static class ApplicationPropertiesProfessor
    {
        #region Chaves

        /// <summary>
        /// These strings are the storage keys; renaming one orphans any value already saved under
        /// the old name.
        /// </summary>
        private const string KeepConnectedKey = "keepconnected_key";
        private const string UserNameKey = "username_key";
        private const string PasswordKey = "password_key";
        private const string TokenKey = "token_key";
        private const string CodigoProfessorKey = "codigo_professor_key";
        private const string NumeroMatriculaKey = "numero_matricula_professor_key";
        private const string VersionKey = "version_application_key";
        /// <summary>
        /// Unlike the other keys this one has no _key suffix; it backs
        /// ReceberNotificacoesProfessor.
        /// </summary>
        private const string ReceberNotificoesProfessorKey = "notification";
        private const string CodigoPessoaKey = "codigo_pessoa_key";
        private const string SincronismoKey = "sincronismo_key";
        private const string SemestreKey = "semestre_key";
        private const string IsiOS7Key = "ios7_key";
        private const string IsShowMessageiOS7Key = "ios7showmessage_key";
        private const string AnoKey = "ano_key";
        private const string DadosMestreKey = "dadosmestre_key";
        private const string TurmaDataSincronismoKey = "turma_data_sincronismo_key";
        private const string NotasAlunosDataSincronismoKey = "notas_alunos_data_sincronismo_key";
        private const string NotificationCounterKey = "notification_counter_key";

        #endregion

        #region Valores Padrão
        /// <summary>
        /// Returned when a key has never been written; strings default to empty, so "not set" and
        /// "set to empty" read the same to callers.
        /// </summary>
        private readonly static bool KeepConnectedDefault = false;
        private readonly static string UserNameDefault = "";
        private readonly static string PasswordDefault = "";
        private readonly static string TokenDefault = "";
        private readonly static string CodigoProfessorDefault = "";
        private readonly static string NumeroMatriculaDefault = "";
        private readonly static string VersionDefault = "";
        private readonly static bool ReceberNotificacoesProfessorDefault = false;
        private readonly static string CodigoPessoaDefault = "";
        private readonly static string SincronismoaDefault = "";
        private readonly static string SemestreDefault = "";
        private readonly static bool IsiOS7Default = false;
        private readonly static bool IsShowMessageDefault = false;
        private readonly static string AnoDefault = "";
        private readonly static bool DadosMestreDefault = false;
        private readonly static string TurmaDataSincronismoDefault = "";
        /// <summary>
        /// DateTime.MinValue is what NotasAlunosSincronismoApp returns before any value is stored.
        /// </summary>
        private readonly static DateTime NotasAlunosDataSincronismoDefault = DateTime.MinValue;
        private readonly static int NotificationCounterDefault = 0;
        #endregion

        #region Propriedades
        /// <summary>
        /// Year value kept as a string, empty until first saved.
        /// </summary>
        public static string AnoApp
        {
            get
            {
                return AppSettings.GetValueOrDefault(AnoKey, AnoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(AnoKey, value);
            }
        }

        /// <summary>
        /// Resolved from SELLEZOIocContainer.Current on every get and set, so each access does a
        /// container lookup and needs the container to be ready.
        /// </summary>
        private static ISMCSettings AppSettings
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<ISMCSettings>();
            }
        }

        /// <summary>
        /// Boolean under keepconnected_key; false until set.
        /// </summary>
        public static bool KeepConnected
        {
            get
            {
                return AppSettings.GetValueOrDefault(KeepConnectedKey, KeepConnectedDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(KeepConnectedKey, value);
            }
        }


        /// <summary>
        /// Shares CodigoProfessorKey with SeqCodigoAlunoStritoSensu below, so writing either
        /// changes what both return.
        /// </summary>
        public static string CodigoProfessor
        {
            get
            {
                return AppSettings.GetValueOrDefault(CodigoProfessorKey, CodigoProfessorDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CodigoProfessorKey, value);
            }
        }

        /// <summary>
        /// Reads and writes CodigoProfessorKey, the same entry as CodigoProfessor.
        /// </summary>
        public static string SeqCodigoAlunoStritoSensu
        {
            get
            {
                return AppSettings.GetValueOrDefault(CodigoProfessorKey, CodigoProfessorDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CodigoProfessorKey, value);
            }
        }

        /// <summary>
        /// Registration number string, empty until saved.
        /// </summary>
        public static string NumeroMatricula
        {
            get
            {
                return AppSettings.GetValueOrDefault(NumeroMatriculaKey, NumeroMatriculaDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(NumeroMatriculaKey, value);
            }
        }

        /// <summary>
        /// Stored as an int; an increment is a separate read and write, each with its own container
        /// lookup.
        /// </summary>
        public static int NotificationCounter
        {
            get
            {
                return AppSettings.GetValueOrDefault(NotificationCounterKey, NotificationCounterDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(NotificationCounterKey, value);
            }
        }

        /// <summary>
        /// Backed by TurmaDataSincronismoKey and kept as a string rather than a DateTime, so the
        /// writer chooses the format and readers must parse it back the same way.
        /// </summary>
        public static string DataUltimoSincronismo
        {
            get
            {
                return AppSettings.GetValueOrDefault(TurmaDataSincronismoKey, TurmaDataSincronismoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(TurmaDataSincronismoKey, value);
            }
        }

        /// <summary>
        /// Boolean under DadosMestreKey; false until set.
        /// </summary>
        public static bool DadosMestreFinalizado
        {
            get
            {
                return AppSettings.GetValueOrDefault(DadosMestreKey, DadosMestreDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(DadosMestreKey, value);
            }
        }


        /// <summary>
        /// UserName and Password are passed to DecryptForURL by AutenticacaoHelper, so they must be
        /// stored in the form that call decodes, not as plain text.
        /// </summary>
        public static string UserName
        {
            get
            {
                return AppSettings.GetValueOrDefault(UserNameKey, UserNameDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(UserNameKey, value);
            }
        }

        public static string Password
        {
            get
            {
                return AppSettings.GetValueOrDefault(PasswordKey, PasswordDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(PasswordKey, value);
            }
        }

        public static string CodigoPessoa
        {
            get
            {
                return AppSettings.GetValueOrDefault(CodigoPessoaKey, CodigoPessoaDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CodigoPessoaKey, value);
            }
        }

        /// <summary>
        /// Token sent to and returned by the authentication service; ValidarToken overwrites it,
        /// with an empty string when the login is refused.
        /// </summary>
        public static string Token
        {
            get
            {
                return AppSettings.GetValueOrDefault(TokenKey, TokenDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(TokenKey, value);
            }
        }

        public static string VersionApp
        {
            get
            {
                return AppSettings.GetValueOrDefault(VersionKey, VersionDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(VersionKey, value);
            }
        }

        /// <summary>
        /// Backed by the key "notification"; false until the user opts in.
        /// </summary>
        public static bool ReceberNotificacoesProfessor
        {
            get
            {
                return AppSettings.GetValueOrDefault(ReceberNotificoesProfessorKey, ReceberNotificacoesProfessorDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(ReceberNotificoesProfessorKey, value);
            }
        }

        /// <summary>
        /// Sync marker string; empty until first written.
        /// </summary>
        public static string SincronismoApp
        {
            get
            {
                return AppSettings.GetValueOrDefault(SincronismoKey, SincronismoaDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SincronismoKey, value);
            }
        }


        public static string SemestreApp
        {
            get
            {
                return AppSettings.GetValueOrDefault(SemestreKey, SemestreDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SemestreKey, value);
            }
        }

        /// <summary>
        /// IsiOS7Version and IsiOS7VersionMessageShow are independent flags, both false by default.
        /// </summary>
        public static bool IsiOS7Version
        {
            get
            {
                return AppSettings.GetValueOrDefault(IsiOS7Key, IsiOS7Default);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IsiOS7Key, value);
            }
        }


        public static bool IsiOS7VersionMessageShow
        {
            get
            {
                return AppSettings.GetValueOrDefault(IsShowMessageiOS7Key, IsShowMessageDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IsShowMessageiOS7Key, value);
            }
        }

        /// <summary>
        /// Stored as a DateTime; MinValue comes back until the first write.
        /// </summary>
        public static DateTime NotasAlunosSincronismoApp
        {
            get
            {
                return AppSettings.GetValueOrDefault(NotasAlunosDataSincronismoKey, NotasAlunosDataSincronismoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(NotasAlunosDataSincronismoKey, value);
            }
        }

        #endregion


        #region Metodos

        /// <summary>
        /// Sends the stored Token, UserName and Password to AutenticacaoHelper.AutenticaUsuario and
        /// stores whatever comes back in Token before testing it.
        /// </summary>
        public static async Task<bool> ValidarToken()
        {
            // The assignment runs only after the await completes, so an exception from the service
            // propagates and leaves the old Token in place.
            Token = await AutenticacaoHelper.AutenticaUsuario(Token, UserName, Password);
            // AutenticaUsuario returns String.Empty rather than null on failure, so an empty Token
            // here means the login failed and the method returns false.
            if (string.IsNullOrEmpty(Token))
            {
                return false;
            }

            return true;
        }

        #endregion


    }
}
