/*
 * Student user data: identity number, social and legal names, birth date, CPF, optional SAS user
 * sequence and person code.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    public class UsuarioAlunoDTO
    {
        public string NumeroIdentidade { get; set; }
        public string NomeSocial { get; set; }
        public string Nome { get; set; }
        public DateTime DataNascimento { get; set; }
        public string Cpf { get; set; }
        public long? SeqUsuarioSAS { get; set; }
        public int CodPessoa { get; set; }
    }
}
