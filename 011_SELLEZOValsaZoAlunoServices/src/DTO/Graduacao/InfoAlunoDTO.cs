/*
 * Student profile data: photo, name, course, status, enrolment number, identity documents and an
 * optional birth date.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao
{
    public class InfoAlunoDTO
    {
        public string FotoAluno { get; set; }
        public string Nome { get; set; }
        public string Curso { get; set; }
        public string Situacao { get; set; }
        public string Matricula { get; set; }
        public string RgAluno { get; set; }
        public string CpfAluno { get; set; }

        public DateTime? DataNascimento { get; set; }
    }
}
