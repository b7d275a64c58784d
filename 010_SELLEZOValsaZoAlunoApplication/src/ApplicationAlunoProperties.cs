/*
 * Keeps the signed-in student's session and profile data (credentials, token, identifiers,
 * institution, academic cycle, card data and flags) as key/value pairs in a settings store taken
 * from the IoC container. Each property's getter reads its own key and falls back to a default for
 * that key, and its setter writes straight back, so no value is held in memory here.
 * ClearAllProperties sets most of the stored values back to empty or false and then calls
 * DisciplinaListViewModelBase.LimparDisciplinas. ClearPropertiesInvalidLoginAluno erases only the
 * credentials and the name. A MessagingCenter subscription made in the static constructor resets
 * only the first-loading flag.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using System;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application
{
    public static class ApplicationAlunoProperties
    {
        /// <summary>
        /// Each key string is where a value lives in the settings store, so renaming a key leaves
        /// values already saved on a device under the old key, and the getter then returns the
        /// default.
        /// </summary>
        private const string KeepConnectedKey = "keepconnected_aluno_key";
        /// <summary>
        /// The default is returned while the key has never been written; for example,
        /// KeepConnectedAluno reads false on a fresh install.
        /// </summary>
        private static readonly bool KeepConnectedAlunoDefault = false;

        private const string UserNameAlunoKey = "username_aluno_key";
        private static readonly string UserNameAlunoDefault = "";

        private const string PasswordAlunoKey = "password_aluno_key";
        private static readonly string PasswordAlunoDefault = "";

        private const string IsFirstLoadingKey = "is_first_loading";
        /// <summary>
        /// The default is false, the same value that Reset and ClearAllProperties write.
        /// </summary>
        private static readonly bool IsFirstLoadingDefault = false;

        private const string ReceberNotificacoesAlunoKey = "receber_notificacoes_aluno_key";
        private static readonly bool ReceberNotificacoesAlunoDefault = false;

        private const string CodigoPessoaKey = "codigo_pessoa_aluno_key";
        private static readonly string CodigoPessoaDefault = string.Empty;

        private const string LinhaCartaoKey = "linha_cartao_key";
        private static readonly string LinhaCartaoDefault = string.Empty;
        private const string CodigoBarrasKey = "codigo_barras_key";
        private static readonly string CodigoBarrasDefault = string.Empty;
        private const string NomeAlunoKey = "nome_aluno_key";
        private static readonly string NomeAlunoDefault = string.Empty;
        private const string IsMensagemBoletoKey = "mensagem_boleto_key";
        private static readonly bool IsMensagemBoletoDefault = false;
        private const string RGAlunoKey = "rg_aluno_key";
        private static readonly string RGAlunoDefault = string.Empty;
        private const string CPFAlunoKey = "cpf_aluno_key";
        private static readonly string CPFAlunoDefault = string.Empty;
        private const string OrigemKey = "origem_key";
        private static readonly string OrigemDefault = string.Empty;


        private const string DataNascimentoCarteirinhaKey = "data_nascimento_key";
        private static readonly string DataNascimentoCarteirinhaDefault = string.Empty;

        private const string InstituicaoSeqKey = "instituicao_seq_key";
        private static readonly string InstituicaoSeqDefault = string.Empty;

        private const string InstituicaoDescricaoKey = "instituicao_descricao_key";
        private static readonly string InstituicaoDescricaoDefault = string.Empty;

        private const string VinculoSeqKey = "vinculo_seq_key";
        private static readonly string VinculoSeqDefault = string.Empty;

        private const string SeqCicloLetivoStrictoSensuKey = "seq_ciclo_letivo_stricto_sensu_key";
        private static readonly string SeqCicloLetivoStrictoSensuDefault = string.Empty;

        private const string SeqPessoaAtuacaoStrictoSensuKey = "seq_pessoa_atuacao_stricto_sensu_key";
        private static readonly string SeqPessoaAtuacaoStrictoSensuDefault = string.Empty;

        private const string SeqCodigoPessoaMigracaoGRAKey = "seq_codigo_pessoa_migracao_gra_key";
        private static readonly string SeqCodigoPessoaMigracaoGRADefault = string.Empty;

        private const string OrigemLoginKey = "origem_login_key";
        private static readonly string OrigemLoginDefault = string.Empty;

        private const string VinculoDescricaoKey = "vinculo_descricao_key";
        private static readonly string VinculoDescricaoDefault = string.Empty;

        private const string CicloLetivoDescricaoKey = "ciclo_letivo_descricao_key";
        private static readonly string CicloLetivoDescricaoDefault = string.Empty;

        private const string CicloLetivoSeqKey = "ciclo_letivo_seq_key";
        private static readonly string CicloLetivoSeqDefault = string.Empty;

        /// <summary>
        /// The stored key text doesn't follow the property name; it must stay as it is to keep
        /// reading values that were already saved.
        /// </summary>
        private const string SGACalendarioIdKey = "sga_calendario_dorranor";
        private static readonly string SGACalendarioIdDefault = string.Empty;

        /// <summary>
        /// Resolved from the container with Create on every get and set, because this class caches
        /// no store instance; every property access goes through this getter.
        /// </summary>
        private static ISMCSettings AppSettings
        {
            get { return SELLEZOIocContainer.Current.Create<ISMCSettings>(); }
        }

        /// <summary>
        /// Endereço base dos serviços do aluno; sem "sistemas" as abas ficam vermelhas (servidor de
        /// teste).
        /// </summary>
        public static string BaseAddress
        {
            // Read from the services settings class rather than from the settings store, so
            // ClearAllProperties and the wipe message leave it unchanged.
            get { return SELLEZO.ValsaZo.Aluno.Services.Settings.UrlIntegracao; }
        }

        /// <summary>
        /// The token has its own key and an empty default.
        /// </summary>
        private const string TokenAlunoKey = "token_aluno_key";
        private static readonly string TokenAlunoDefault = "";

        private const string SeqAlunoKey = "seq_aluno_key";
        private static readonly string SeqAlunoDefault = "";

        private const string SeqSASLoginKey = "seq_sas_login_key";
        private static readonly string SeqSASLoginDefault = "";

        /// <summary>
        /// A static constructor runs once, before the first use of any member of this class, so the
        /// subscription does not exist until the class has been touched. In Xamarin.Forms'
        /// Subscribe, the first argument is the subscriber and the second is the message name, so
        /// the callback listens for the message "application-aluno-properties" with a string
        /// sender.
        /// </summary>
        static ApplicationAlunoProperties()
        {
            MessagingCenter.Subscribe<string>("wipe", "application-aluno-properties", c => Reset());
        }

        /// <summary>
        /// Writes only the first-loading flag; all other stored values stay as they are.
        /// </summary>
        private static void Reset()
        {
            IsFirstLoading = false;
        }

        /// <summary>
        /// Limpa as propriedades salvas
        /// </summary>
        public static void ClearAllProperties()
        {
            // Each assignment goes through its property setter, so the store is written once per
            // property. Values are overwritten with empty or false rather than removed, and these
            // match the getters' defaults. TokenAluno, SGACalendarioAlunoID and OrigemLogin are
            // not assigned here and keep their values.
            IsFirstLoading = false;
            PasswordAluno = string.Empty;
            CodigoPessoa = string.Empty;
            NomeAluno = string.Empty;
            UserNameAluno = string.Empty;
            KeepConnectedAluno = false;
            ReceberNotificacoesAluno = false;
            IsMensagemBoletoShow = false;
            LinhaCartao = string.Empty;
            CodigoBarras = string.Empty;
            RGAluno = string.Empty;
            DataNascimentoCarteirinha = string.Empty;
            CicloLetivoSeq = string.Empty;
            CicloLetivoDescricao = string.Empty;
            VinculoDescricao = string.Empty;
            SeqVinculo = string.Empty;
            InstituicaoSeq = string.Empty;
            InstituicaoDescricao = string.Empty;
            CPFAluno = string.Empty;
            Origem = string.Empty;
            SeqCicloLetivoStrictoSensu = string.Empty;
            CodigoMigracaoAluno = string.Empty;
            SeqSaSLogin = string.Empty;
            SeqPessoaAtuacaoStrictoSensu = string.Empty;
            SeqAluno = string.Empty;
            // Runs after the stored values are reset.
            DisciplinaListViewModelBase.LimparDisciplinas();

        }


        /// <summary>
        /// Clears only username, password, keep-connected and name; the token, identifiers,
        /// institution and cycle data keep their stored values.
        /// </summary>
        public static void ClearPropertiesInvalidLoginAluno()
        {
            UserNameAluno = string.Empty;
            PasswordAluno = string.Empty;
            KeepConnectedAluno = false;
            NomeAluno = string.Empty;
        }
        public static bool ReceberNotificacoesAluno
        {
            get
            {
                // Before the first write this returns ReceberNotificacoesAlunoDefault, which is
                // false.
                return AppSettings.GetValueOrDefault(ReceberNotificacoesAlunoKey, ReceberNotificacoesAlunoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(ReceberNotificacoesAlunoKey, value);
            }
        }

        /// <summary>
        /// ClearAllProperties sets this to empty.
        /// </summary>
        public static string Origem
        {
            get
            {
                return AppSettings.GetValueOrDefault(OrigemKey, OrigemDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(OrigemKey, value);
            }
        }


        /// <summary>
        /// Marked obsolete in favour of Origem, but it still reads and writes its own separate key.
        /// Writing Origem does not change it, and ClearAllProperties leaves it untouched.
        /// </summary>
        [Obsolete("Propriedade utilizada até a versão 2.2.11 após utilizar Origem")]
        /// <summary>
        /// proprieade temporária utilizada até a migração da propriedade Origem
        /// com utilização no login
        /// </summary>
        public static string OrigemLogin
        {
            get
            {
                return AppSettings.GetValueOrDefault(OrigemLoginKey, OrigemLoginDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(OrigemLoginKey, value);
            }
        }

        public static bool KeepConnectedAluno
        {
            get
            {
                return AppSettings.GetValueOrDefault(KeepConnectedKey, KeepConnectedAlunoDefault);
            }
            // The setter writes at once, with no check on the value.
            set { AppSettings.AddOrUpdateValue(KeepConnectedKey, value); }
        }

        public static string UserNameAluno
        {
            get
            {
                return AppSettings.GetValueOrDefault(UserNameAlunoKey, UserNameAlunoDefault);
            }
            // Emptied by both clear methods.
            set { AppSettings.AddOrUpdateValue(UserNameAlunoKey, value); }
        }

        public static string NomeAluno
        {
            get
            {
                return AppSettings.GetValueOrDefault(NomeAlunoKey, NomeAlunoDefault);
            }
            // Emptied by both clear methods.
            set { AppSettings.AddOrUpdateValue(NomeAlunoKey, value); }
        }

        public static string TokenAluno
        {
            get
            {
                // Neither clear method resets the token, so it keeps its value after
                // ClearAllProperties.
                return AppSettings.GetValueOrDefault(TokenAlunoKey, TokenAlunoDefault);
            }
            set { AppSettings.AddOrUpdateValue(TokenAlunoKey, value); }
        }

        public static string CodigoPessoa
        {
            get
            {
                // Emptied by ClearAllProperties but not by ClearPropertiesInvalidLoginAluno.
                return AppSettings.GetValueOrDefault(CodigoPessoaKey, CodigoPessoaDefault);
            }
            set { AppSettings.AddOrUpdateValue(CodigoPessoaKey, value); }
        }

        public static string PasswordAluno
        {
            get
            {
                // Emptied by both clear methods, together with UserNameAluno.
                return AppSettings.GetValueOrDefault(PasswordAlunoKey, PasswordAlunoDefault);
            }
            set { AppSettings.AddOrUpdateValue(PasswordAlunoKey, value); }
        }

        public static bool IsFirstLoading
        {
            get
            {
                // Written false by Reset and by ClearAllProperties; no code here writes true.
                return AppSettings.GetValueOrDefault(IsFirstLoadingKey, IsFirstLoadingDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IsFirstLoadingKey, value);
            }
        }

        public static string SGACalendarioAlunoID
        {
            get
            {
                // Not reset by ClearAllProperties, so a calendar id stored for one login is still
                // returned after that call.
                return AppSettings.GetValueOrDefault(SGACalendarioIdKey, SGACalendarioIdDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SGACalendarioIdKey, value);
            }
        }

        public static bool IsMensagemBoletoShow
        {
            get
            {
                // Stored as a bool under IsMensagemBoletoKey; ClearAllProperties writes false.
                return AppSettings.GetValueOrDefault(IsMensagemBoletoKey, IsMensagemBoletoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IsMensagemBoletoKey, value);
            }
        }

        public static string LinhaCartao
        {
            get
            {
                // Card data (line, barcode, RG, CPF, birth date) is emptied by ClearAllProperties
                // only.
                return AppSettings.GetValueOrDefault(LinhaCartaoKey, LinhaCartaoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(LinhaCartaoKey, value);
            }
        }

        public static string CodigoBarras
        {
            get
            {
                return AppSettings.GetValueOrDefault(CodigoBarrasKey, CodigoBarrasDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CodigoBarrasKey, value);
            }
        }

        public static string RGAluno
        {
            get
            {
                return AppSettings.GetValueOrDefault(RGAlunoKey, RGAlunoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(RGAlunoKey, value);
            }
        }
        public static string CPFAluno
        {
            get
            {
                return AppSettings.GetValueOrDefault(CPFAlunoKey, CPFAlunoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CPFAlunoKey, value);
            }
        }


        public static string DataNascimentoCarteirinha
        {
            get
            {
                return AppSettings.GetValueOrDefault(DataNascimentoCarteirinhaKey, DataNascimentoCarteirinhaDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(DataNascimentoCarteirinhaKey, value);
            }
        }

        public static string SeqAluno
        {
            get
            {
                // Shares its empty default with SeqSaSLogin; both are emptied by
                // ClearAllProperties.
                return AppSettings.GetValueOrDefault(SeqAlunoKey, SeqAlunoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SeqAlunoKey, value);
            }
        }


        public static string SeqSaSLogin
        {
            get
            {
                return AppSettings.GetValueOrDefault(SeqSASLoginKey, SeqSASLoginDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SeqSASLoginKey, value);
            }
        }

        public static string CicloLetivoSeq
        {
            get
            {
                // The cycle sequence and description are stored under separate keys and are set
                // independently, so nothing here keeps them consistent with each other.
                return AppSettings.GetValueOrDefault(CicloLetivoSeqKey, CicloLetivoSeqDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CicloLetivoSeqKey, value);
            }
        }

        public static string CicloLetivoDescricao
        {
            get
            {
                return AppSettings.GetValueOrDefault(CicloLetivoDescricaoKey, CicloLetivoDescricaoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CicloLetivoDescricaoKey, value);
            }
        }



        public static string VinculoDescricao
        {
            get
            {
                return AppSettings.GetValueOrDefault(VinculoDescricaoKey, VinculoDescricaoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(VinculoDescricaoKey, value);
            }
        }

        public static string SeqVinculo
        {
            get
            {
                // The property name differs from its key constant (VinculoSeqKey); search by key
                // name when tracing stored values.
                return AppSettings.GetValueOrDefault(VinculoSeqKey, VinculoSeqDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(VinculoSeqKey, value);
            }
        }

        public static string SeqCicloLetivoStrictoSensu
        {
            get
            {
                // Stricto sensu cycle and role identifiers are stored separately from
                // CicloLetivoSeq and SeqVinculo.
                return AppSettings.GetValueOrDefault(SeqCicloLetivoStrictoSensuKey, SeqCicloLetivoStrictoSensuDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SeqCicloLetivoStrictoSensuKey, value);
            }
        }

        public static string SeqPessoaAtuacaoStrictoSensu
        {
            get
            {
                return AppSettings.GetValueOrDefault(SeqPessoaAtuacaoStrictoSensuKey, SeqPessoaAtuacaoStrictoSensuDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SeqPessoaAtuacaoStrictoSensuKey, value);
            }
        }

        public static string CodigoMigracaoAluno
        {
            get
            {
                // Backed by SeqCodigoPessoaMigracaoGRAKey, despite the different property name.
                return AppSettings.GetValueOrDefault(SeqCodigoPessoaMigracaoGRAKey, SeqCodigoPessoaMigracaoGRADefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SeqCodigoPessoaMigracaoGRAKey, value);
            }
        }

        public static string InstituicaoSeq
        {
            get
            {
                // Institution sequence and description are written independently, and
                // ClearAllProperties empties both.
                return AppSettings.GetValueOrDefault(InstituicaoSeqKey, InstituicaoSeqDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(InstituicaoSeqKey, value);
            }
        }

        public static string InstituicaoDescricao
        {
            get
            {
                return AppSettings.GetValueOrDefault(InstituicaoDescricaoKey, InstituicaoDescricaoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(InstituicaoDescricaoKey, value);
            }
        }
    }
}
