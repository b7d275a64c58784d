namespace SELLEZO.ValsaZo.Aluno.Services.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ServiceMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ServiceMessages() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELLEZO.ValsaZo.Aluno.Services.Resources.ServiceMessages", typeof(ServiceMessages).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam esta classe de recurso de tipo de alta segurança.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Ocorreu um erro ao carregar os dados financeiros. Tente novamente..
        /// </summary>
        internal static string ErrorCarregarDadosFinanceiro {
            get {
                return ResourceManager.GetString("ErrorCarregarDadosFinanceiro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Falha na conexão com a internet. Tente novamente.
        /// </summary>
        internal static string ErrorConectivityUnavailable {
            get {
                return ResourceManager.GetString("ErrorConectivityUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Falha na comunicação com o servidor. Tente novamente..
        /// </summary>
        internal static string ErrorConnectionFail {
            get {
                return ResourceManager.GetString("ErrorConnectionFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a O serviço solicitado não foi encontrado..
        /// </summary>
        internal static string ErrorNotFound {
            get {
                return ResourceManager.GetString("ErrorNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Ocorreu um erro na comunicação com o serviço. Tente novamente..
        /// </summary>
        internal static string ErrorNotOk {
            get {
                return ResourceManager.GetString("ErrorNotOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Procura uma cadeia de caracteres localizada semelhante a Ops, ocorreu um erro na comunicação com o serviço de notificações. Tente novamente..
        /// </summary>
        internal static string NotificationServiceUnavailable {
            get {
                return ResourceManager.GetString("NotificationServiceUnavailable", resourceCulture);
            }
        }
    }
}
