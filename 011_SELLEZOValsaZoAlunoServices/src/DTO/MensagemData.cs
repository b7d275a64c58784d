/*
 * A message with its code, sender name and sender person code, and the list of recipient names.
 * The empty constructor assigns nothing, so NomesDestinatarios stays null until it is set.
 */
using System;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class MensagemData
    {
        public MensagemData()
        {
        }

        public string Assunto { get; set;  } 
        public int CodigoMensagem { get; set; }
        public DateTime DataEnvio { get; set; }
        public string Mensagem { get; set; }
        public string NomeRemetente { get; set; }
        public int CodigoPessoaRemetente { get; set; }

        public List<string> NomesDestinatarios { get; set; }
    }
}
