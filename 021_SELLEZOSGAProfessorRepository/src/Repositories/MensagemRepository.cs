/*
 * Keeps messages in a static in-memory list instead of SQLite, even though the class derives from
 * the SQLite repository base; no method here touches Db. The first construction seeds six received
 * messages. Later instances share the same list, so a message added or removed through one
 * instance is seen by all. Each async method works synchronously on the list and awaits a
 * completed task only to fit its Task-returning signature.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.Factory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class MensagemRepository : SMCSQLiteRepositoryProvider<Mensagem>, IMensagemRepository
    {
        /// <summary>
        /// Shared by every instance and null until the first constructor call fills it. Every
        /// method assumes it is non-null.
        /// </summary>
        private static List<Mensagem> _mensagens;

        #region Construtores 

        public MensagemRepository(ISMCDbContext context)
            : base(context)
        {
            CreateInitalDatabase();
        }

        #endregion

        #region Interfaces

        /// <summary>
        /// Where is lazy, so the caller sees the list as it is when it enumerates the result.
        /// Changing the list during that enumeration throws InvalidOperationException. The seed
        /// contains no sent messages, so this is empty until SalvarMensagem adds one.
        /// </summary>
        public async Task<IEnumerable<Mensagem>>  RecuperaMensagensEnviadas()
        {
            var result = _mensagens.Where(c => c.EhEnviada);
            await Task.FromResult(0);

            return result;
        }

        /// <summary>
        /// Returns the largest Id in the list, or 0 when the list is empty; with only the seed it
        /// returns 6. Max throws on an empty sequence, which is why the count is checked first.
        /// </summary>
        public async Task<int> MaxId()
        {
            if (_mensagens.Count == 0)
            {
                return 0;
            }

            await Task.FromResult(0);

            return _mensagens.Max(c => c.Id);
        }

        public async Task<IEnumerable<Mensagem>> RecuperaMensagensRecebidas()
        {
            var result = _mensagens.Where(c => c.EhRecebida);

            await Task.FromResult(0);

            return result;
        }

        /// <summary>
        /// Marks the message as sent and appends it. The Id is kept as given, so nothing stops two
        /// entries from sharing an Id.
        /// </summary>
        public async Task SalvarMensagem(Mensagem model)
        {
            model.EhEnviada = true;
            _mensagens.Add(model);
            
            await Task.FromResult(0);
        }

        /// <summary>
        /// Matches by Id only, removes just the first match and does nothing when no message has
        /// that Id.
        /// </summary>
        public async Task ExcluirMensagem(Mensagem model)
        {
            var result = _mensagens.FirstOrDefault(c => c.Id == model.Id);
            if (result != null)
            {
                _mensagens.Remove(result);
            }

            await Task.FromResult(0);
        }

        #endregion

        /// <summary>
        /// The null check makes seeding run once per process. Later constructions find a non-null
        /// list and skip it, even if that list has since been emptied.
        /// </summary>
        private void CreateInitalDatabase()
        {
            if (_mensagens == null)
            {
                _mensagens = new List<Mensagem>();

                // Six sample received messages with Ids 1 to 6. Each one is a single-member
                // conversation that is not a group and has both dispatch flags set.
                _mensagens.Add(new Mensagem()
                {
                    Id = 1,
                    EhDispararEmail = true,
                    EhDispararMensagem = true,
                    Grupo = "Carlos Eduardo Pereira",
                    Assunto = "Resultado da primeira Avaliação",
                    TotalMensagens = 1,
                    EhEnviada = false,
                    EhRecebida = true,
                    TotalMembros = 1,
                    EhGrupo = false,
                    Conteudo = "Boa tarde professor, quando sairá Resultado da primeira Avaliação?",
                    CodigoAluno = "506448"
                });

                _mensagens.Add(new Mensagem()
                {
                    Id = 2,
                    EhDispararEmail = true,
                    EhDispararMensagem = true,
                    Grupo = "Lucas Martins Ferreira",
                    Assunto = "Postergação do trabalho",
                    TotalMensagens = 1,
                    EhEnviada = false,
                    EhRecebida = true,
                    TotalMembros = 1,
                    EhGrupo = false,
                    Conteudo = "Professor, gostaria de uma posição quanto à entrega do trabalho para a próxima semana.",
                    CodigoAluno = "513009"
                });

                _mensagens.Add(new Mensagem()
                {
                    Id = 3,
                    EhDispararEmail = true,
                    EhDispararMensagem = true,
                    Grupo = "Rafael Souza Lima",
                    Assunto = "Solicitação da nota trabalho",
                    TotalMensagens = 1,
                    EhEnviada = false,
                    EhRecebida = true,
                    TotalMembros = 1,
                    EhGrupo = false,
                    Conteudo = "Olá professor, você poderia me passar o resultado do primeiro trabalho?",
                    CodigoAluno = "513007"
                });


                _mensagens.Add(new Mensagem()
                {
                    Id = 4,
                    EhDispararEmail = true,
                    EhDispararMensagem = true,
                    Grupo = "Bruno Cardoso Rocha",
                    Assunto = "Validação do PenDrive",
                    TotalMensagens = 1,
                    EhEnviada = false,
                    EhRecebida = true,
                    TotalMembros = 1,
                    EhGrupo = false,
                    Conteudo = "Boa tarde professor, mandei pra vc os meus arquivos, veja se estão corretos por favor",
                    CodigoAluno = "495900"

                });

                _mensagens.Add(new Mensagem()
                {
                    Id = 5,
                    EhDispararEmail = true,
                    EhDispararMensagem = true,
                    Grupo = "Felipe Ramos Teixeira",
                    Assunto = "Ausência",
                    TotalMensagens = 1,
                    EhEnviada = false,
                    EhRecebida = true,
                    TotalMembros = 1,
                    EhGrupo = false,
                    Conteudo = "Boa noite professor, eu estava presente na última aula e você me deu 2 faltas, você poderia revalidar pra mim. Obrigado !",
                    CodigoAluno = "575339"

                });
                _mensagens.Add(new Mensagem()
                {
                    Id = 6,
                    EhDispararEmail = true,
                    EhDispararMensagem = true,
                    Grupo = "Ana Paula Mendes",
                    Assunto = "Falta por motivo de saúde",
                    TotalMensagens = 1,
                    EhEnviada = false,
                    EhRecebida = true,
                    TotalMembros = 1,
                    EhGrupo = false,
                    Conteudo = "Professor, boa noite ! Estarei ausente na próxima aula por motivo de saúde.",
                    CodigoAluno = "508403"
                });
            }
        }
    }
}
