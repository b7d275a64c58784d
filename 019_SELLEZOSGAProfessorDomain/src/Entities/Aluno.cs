/*
 * Student record that adds codes, name, email and image to the Id and DataAlteracao inherited from
 * EntityBase.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class Aluno : EntityBase
    {
        public string CodigoAluno { get; set; }

        public string CodigoPessoa { get; set; }

        public string NomeAluno { get; set; }

        public string Email { get; set; }

        public string Imagem { get; set; }
    }
}
