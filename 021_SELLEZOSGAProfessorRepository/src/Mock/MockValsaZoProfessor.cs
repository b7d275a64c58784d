/*
 * Fills local storage with a fixed sample data set: classes, a professor, class-professor links,
 * students, enrollments, assessments, time slots, schedule entries and schedule-slot links. It
 * does this only when the class repository reports zero rows, so a call against a store that
 * already holds classes inserts nothing. The check looks at classes alone, so the other tables are
 * seeded only together with them. Each list goes in through
 * UnitOfWork.MockRepositoryCreate<T>().InsertAllAsync, and the inserts are awaited one after
 * another. Lists that take keys from earlier lists are built after them, reading turmas and alunos
 * by index.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.UoW;

namespace SELLEZO.SGAProfessor.Repository.Mock
{
    public class MockValsaZoProfessor
    {
        /// <summary>
        /// Returns a Task with no result; callers should await it so that seeding finishes before
        /// any data is read.
        /// </summary>
        public static async Task ExecutaMockDados()
        {
            // This instance serves only the count check, since the inserts go through the static
            // MockRepositoryCreate. It is disposed after the last awaited insert, because every
            // insert runs inside the using block.
            using (UnitOfWork uow = new UnitOfWork())
            {
                // The guard counts classes only, so a store with classes but empty other tables is
                // left unchanged.
                if (await uow.TurmaRepository.Count() == 0)
                {
                    var turmas = new List<TurmaDataModel>();

                    // Other lists reach these two classes as turmas[0] (SeqTurma 1) and turmas[1]
                    // (SeqTurma 2). Reordering this list changes which class the enrollments and
                    // assessments attach to.
                    turmas.Add(new TurmaDataModel { CodigoCursoUnidade = "C000015", DescricaoTurno = "Vespertino", NomeCurso = "Direito", NomeDisciplina = "Sociologia Jurídica II", NomeUnidade = "São Gabriel", SemestreTurma = 1, AnoTurma = 2016, SeqTurma = 1, CodigoTurmaFormatado = "30.401" });
                    turmas.Add(new TurmaDataModel { CodigoCursoUnidade = "C000016", DescricaoTurno = "Verspertino", NomeCurso = "Comunicação", NomeDisciplina = "Filosofia", AnoTurma = 2016, NomeUnidade = "Arcos", SemestreTurma = 1, SeqTurma = 2, CodigoTurmaFormatado = "31.451" });

                    // Classes are inserted first, before any data that refers to their keys.
                    await UnitOfWork.MockRepositoryCreate<TurmaDataModel>().InsertAllAsync(turmas);

                    var p = new List<ProfessorDataModel>();
                    // Professor code C000018 matches the first two class-professor links below.
                    p.Add(new ProfessorDataModel {  CodigoPessoa = 18, CodigoProfessor = "C000018", Nome = "Helena", Email = "helena@faculdade.example", DataAlteracao = DateTime.Now});

                    await UnitOfWork.MockRepositoryCreate<ProfessorDataModel>().InsertAllAsync(p);

                    var tp = new List<TurmaProfessorDataModel>();
                    tp.Add(new TurmaProfessorDataModel { SeqTurma = 1, CodigoProfessor = "C000018", AnoTurma = 2016, SemestreTurma = 1, DataAlteracao = DateTime.Now });
                    tp.Add(new TurmaProfessorDataModel { SeqTurma = 2, CodigoProfessor = "C000018", AnoTurma = 2016, SemestreTurma = 1, DataAlteracao = DateTime.Now });

                    // This gives class 1 a second link, with professor code C000019, alongside
                    // C000018.
                    tp.Add(new TurmaProfessorDataModel { SeqTurma = 1, CodigoProfessor = "C000019", AnoTurma = 2016, SemestreTurma = 1, DataAlteracao = DateTime.Now });
                    await UnitOfWork.MockRepositoryCreate<TurmaProfessorDataModel>().InsertAllAsync(tp);

                    // Six students with codes C00005 to C00010; alunos[0] is C00005, which the
                    // first enrollments read by index.
                    var alunos = new List<AlunoDataModel>();
                    alunos.Add(new AlunoDataModel { CodigoAluno = "C00005", CodigoPessoa = "CP00005", Email = "lucas@mail.example", NomeAluno = "Lucas Prado", DataAlteracao = DateTime.Now });
                    alunos.Add(new AlunoDataModel { CodigoAluno = "C00006", CodigoPessoa = "CP00006", Email = "marta@mail.example", NomeAluno = "Marta Rocha", DataAlteracao = DateTime.Now });

                    alunos.Add(new AlunoDataModel { CodigoAluno = "C00007", CodigoPessoa = "CP00007", Email = "paula@mail.example", NomeAluno = "Paula Prado", DataAlteracao = DateTime.Now });
                    alunos.Add(new AlunoDataModel { CodigoAluno = "C00008", CodigoPessoa = "CP00008", Email = "rui@mail.example", NomeAluno = "Rui Prado", DataAlteracao = DateTime.Now });
                    alunos.Add(new AlunoDataModel { CodigoAluno = "C00009", CodigoPessoa = "CP00009", Email = "otavio@mail.example", NomeAluno = "Otavio Prado", DataAlteracao = DateTime.Now });

                    alunos.Add(new AlunoDataModel { CodigoAluno = "C00010", CodigoPessoa = "CP00010", Email = "jonas@mail.example", NomeAluno = "Jonas Prado", DataAlteracao = DateTime.Now });

                    await UnitOfWork.MockRepositoryCreate<AlunoDataModel>().InsertAllAsync(alunos);

                    var matriculas = new List<MatriculaDataModel>();
                    // StatusMatricula becomes the string "0", and Faltas is stored as text, not a
                    // number. Because alunos[0] is C00005, the first three enrollments belong to
                    // that student: M0001 and M0002 in class 1, and M0003 in class 2.
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = alunos[0].CodigoAluno, SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, Matricula = "M0001", StatusMatricula = ((short)0).ToString(), Faltas="20%", DataAlteracao = DateTime.Now });
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = alunos[0].CodigoAluno, SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, Matricula = "M0002", StatusMatricula = ((short)0).ToString(), Faltas = "20%", DataAlteracao = DateTime.Now });
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = alunos[0].CodigoAluno, SeqTurma = turmas[1].SeqTurma, AnoTurma = turmas[1].AnoTurma, SemestreTurma = turmas[1].SemestreTurma, Matricula = "M0003", StatusMatricula = ((short)0).ToString(), Faltas = "20%", DataAlteracao = DateTime.Now });


                    // Literal student codes must match the codes in the student list. C00005
                    // receives another class 1 enrollment here (M0004), and C00006 to C00010 each
                    // get one enrollment in class 1.
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = "C00005", SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, Matricula = "M0004", StatusMatricula = ((short)0).ToString(), Faltas = "20%", DataAlteracao = DateTime.Now });
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = "C00006", SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, Matricula = "M0005", StatusMatricula = ((short)0).ToString(), Faltas = "20%", DataAlteracao = DateTime.Now });
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = "C00007", SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, Matricula = "M0006", StatusMatricula = ((short)0).ToString(), Faltas = "20%", DataAlteracao = DateTime.Now });
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = "C00008", SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, Matricula = "M0007", StatusMatricula = ((short)0).ToString(), Faltas = "20%", DataAlteracao = DateTime.Now });
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = "C00009", SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, Matricula = "M0008", StatusMatricula = ((short)0).ToString(), Faltas = "20%", DataAlteracao = DateTime.Now });
                    matriculas.Add(new MatriculaDataModel { CodigoAluno = "C00010", SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, Matricula = "M0009", StatusMatricula = ((short)0).ToString(), Faltas = "20%", DataAlteracao = DateTime.Now });

                    // Enrollments are inserted after both the classes and the students they refer
                    // to.
                    await UnitOfWork.MockRepositoryCreate<MatriculaDataModel>().InsertAllAsync(matriculas);

                    var avaliacoes = new List<AvaliacaoDataModel>();
                    // SeqAvaliacao runs from 1 to 8 across both classes. Class 1 gets 1 to 3, with
                    // values 25 + 30 + 30 = 85. Each DateTime.Now is read separately, so the dates
                    // can differ by a few ticks.
                    avaliacoes.Add(new AvaliacaoDataModel { SeqTurma = turmas[0].SeqTurma, SeqAvaliacao = 1, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, DataAvaliacao = DateTime.Now, Valor = 25, Descricao = "Exercício 1" });
                    avaliacoes.Add(new AvaliacaoDataModel { SeqAvaliacao = 2, SeqTurma = turmas[0].SeqTurma, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, DataAvaliacao = DateTime.Now, Valor = 30, Descricao = "Exercício 2" });
                    avaliacoes.Add(new AvaliacaoDataModel { SeqTurma = turmas[0].SeqTurma, SeqAvaliacao = 3, AnoTurma = turmas[0].AnoTurma, SemestreTurma = turmas[0].SemestreTurma, DataAvaliacao = DateTime.Now, Valor = 30, Descricao = "Prova 1" });

                    // Class 2 gets SeqAvaliacao 4 to 8, five assessments of value 30 each,
                    // totalling 150.
                    avaliacoes.Add(new AvaliacaoDataModel { SeqTurma = turmas[1].SeqTurma, SeqAvaliacao = 4, AnoTurma = turmas[1].AnoTurma, SemestreTurma = turmas[1].SemestreTurma, DataAvaliacao = DateTime.Now, Valor = 30, Descricao = "Prova 2" });
                    avaliacoes.Add(new AvaliacaoDataModel { SeqTurma = turmas[1].SeqTurma, SeqAvaliacao = 5, AnoTurma = turmas[1].AnoTurma, SemestreTurma = turmas[1].SemestreTurma, DataAvaliacao = DateTime.Now, Valor = 30, Descricao = "Prova 3" });
                    avaliacoes.Add(new AvaliacaoDataModel { SeqTurma = turmas[1].SeqTurma, SeqAvaliacao = 6, AnoTurma = turmas[1].AnoTurma, SemestreTurma = turmas[1].SemestreTurma, DataAvaliacao = DateTime.Now, Valor = 30, Descricao = "Prova 4" });
                    avaliacoes.Add(new AvaliacaoDataModel { SeqTurma = turmas[1].SeqTurma, SeqAvaliacao = 7, AnoTurma = turmas[1].AnoTurma, SemestreTurma = turmas[1].SemestreTurma, DataAvaliacao = DateTime.Now, Valor = 30, Descricao = "Prova 5" });
                    avaliacoes.Add(new AvaliacaoDataModel { SeqTurma = turmas[1].SeqTurma, SeqAvaliacao = 8, AnoTurma = turmas[1].AnoTurma, SemestreTurma = turmas[1].SemestreTurma, DataAvaliacao = DateTime.Now, Valor = 30, Descricao = "Prova 8" });
                    await UnitOfWork.MockRepositoryCreate<AvaliacaoDataModel>().InsertAllAsync(avaliacoes);

                    var horarios = new List<HorarioDataModel>();

                    // Four time slots with codes H0001 to H0004; Hora is display text, and the
                    // links below refer to the codes.
                    horarios.Add(new HorarioDataModel { CodigoHorario = "H0001", Hora = "1º Horário (19h00)" });
                    horarios.Add(new HorarioDataModel { CodigoHorario = "H0002", Hora = "2º Horário (20h00)" });
                    horarios.Add(new HorarioDataModel { CodigoHorario = "H0003", Hora = "3º Horário (21h00)" });
                    horarios.Add(new HorarioDataModel { CodigoHorario = "H0004", Hora = "4º Horário (22h00)" });

                    await UnitOfWork.MockRepositoryCreate<HorarioDataModel>().InsertAllAsync(horarios);

                    var grade = new List<GradeDataModel>();

                    // Schedule rows use class key 2046100 and professor code 19977, which do not
                    // match the classes or professor seeded above. CodigoGrade repeats across
                    // rows, so one code covers several days. Each Dia is set relative to the time
                    // of the run.
                    grade.Add(new GradeDataModel { CodigoGrade = "G0001", SeqTurma = 2046100, AnoTurma = 2017, SemestreTurma = 1, CodigoProfessor = "19977", Dia = DateTime.Now });
                    // G0001 covers today (year 2017) and one, two and three days back (year 2016).
                    grade.Add(new GradeDataModel { CodigoGrade = "G0001", SeqTurma = 2046100, AnoTurma = 2016, SemestreTurma = 1, CodigoProfessor = "19977", Dia = DateTime.Now.AddDays(-1) });
                    grade.Add(new GradeDataModel { CodigoGrade = "G0001", SeqTurma = 2046100, AnoTurma = 2016, SemestreTurma = 1, CodigoProfessor = "19977", Dia = DateTime.Now.AddDays(-2) });
                    grade.Add(new GradeDataModel { CodigoGrade = "G0001", SeqTurma = 2046100, AnoTurma = 2016, SemestreTurma = 1, CodigoProfessor = "19977", Dia = DateTime.Now.AddDays(-3) });
                    // G0002 covers two, three and four days back, all with year 2017.
                    grade.Add(new GradeDataModel { CodigoGrade = "G0002", SeqTurma = 2046100, AnoTurma = 2017, SemestreTurma = 1, CodigoProfessor = "19977", Dia = DateTime.Now.AddDays(-2) });
                    grade.Add(new GradeDataModel { CodigoGrade = "G0002", SeqTurma = 2046100, AnoTurma = 2017, CodigoProfessor = "19977", SemestreTurma = 1, Dia = DateTime.Now.AddDays(-3) });
                    grade.Add(new GradeDataModel { CodigoGrade = "G0002", SeqTurma = 2046100, AnoTurma = 2017, SemestreTurma = 1, CodigoProfessor = "19977", Dia = DateTime.Now.AddDays(-4) });

                    await UnitOfWork.MockRepositoryCreate<GradeDataModel>().InsertAllAsync(grade);

                    var gradeHorario = new List<GradeHorarioDataModel>();

                    // The links join by code only: G0001 gets all four slots, and G0002 gets H0001
                    // to H0003. The codes must match the schedule and time slot codes above.
                    gradeHorario.Add(new GradeHorarioDataModel { CodigoGrade = "G0001", CodigoHorario = "H0001" });
                    gradeHorario.Add(new GradeHorarioDataModel { CodigoGrade = "G0001", CodigoHorario = "H0002" });
                    gradeHorario.Add(new GradeHorarioDataModel { CodigoGrade = "G0001", CodigoHorario = "H0003" });
                    gradeHorario.Add(new GradeHorarioDataModel { CodigoGrade = "G0001", CodigoHorario = "H0004" });

                    gradeHorario.Add(new GradeHorarioDataModel { CodigoGrade = "G0002", CodigoHorario = "H0001" });
                    gradeHorario.Add(new GradeHorarioDataModel { CodigoGrade = "G0002", CodigoHorario = "H0002" });
                    gradeHorario.Add(new GradeHorarioDataModel { CodigoGrade = "G0002", CodigoHorario = "H0003" });
                    // This is the last insert, and the UnitOfWork is disposed only after it
                    // completes.
                    await UnitOfWork.MockRepositoryCreate<GradeHorarioDataModel>().InsertAllAsync(gradeHorario);
                }

            }        
        }
    }
}
