/*
 * Groups the student, class, professor, enrollment and assessment repositories behind one unit of
 * work. Each property builds its repository on first access with DbContext and returns that same
 * instance afterwards. Save only forwards to the base class, and a static factory builds mock
 * repositories for any data model type.
 */
using SELLEZO.Framework.Mobile.SQLite.UnitOfWork;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.Repositories;
using SELLEZO.SGAProfessor.Repository.Repositories.Mock;
using SELLEZO.Framework.Mobile.Repository.Interfaces;


namespace SELLEZO.SGAProfessor.Repository.UoW
{
    public class UnitOfWork : SELLEZOUnitOfWork
    {
        #region [ Repository Defination ]

        /// <summary>
        /// Stays null until the matching property is first read, and the fields below follow the
        /// same pattern.
        /// </summary>
        private IAlunoRepository _alunoRepository = null;
        private ITurmaRepository _turmaRepository = null;
        private IProfessorRepository _professorRepository = null;
        private IMatriculaRepository _matriculaRepository = null;
        private IAvaliacaoRepository _avaliacaoRepositor = null;

        public IAlunoRepository AlunoRepository
        {
            get
            {
                if (_alunoRepository == null)
                {
                    // The repository is created once and cached, so later reads get this single
                    // instance and share its state.
                    _alunoRepository = new AlunoRepository(DbContext);                    
                }

                return _alunoRepository;
            }
        }

        public ITurmaRepository TurmaRepository
        {
            get
            {
                if (_turmaRepository == null)
                {
                    _turmaRepository = new TurmaRepository(DbContext);
                }

                return _turmaRepository;
            }
        }

        public IProfessorRepository ProfessorRepository
        {
            get
            {
                if (_professorRepository == null)
                {
                    _professorRepository = new ProfessorRepository(DbContext);
                }

                return _professorRepository;
            }
        }

        public IMatriculaRepository MatriculaRepository
        {
            get
            {
                if (_matriculaRepository == null)
                {
                    _matriculaRepository = new MatriculaRepository(DbContext);
                }

                return _matriculaRepository;
            }
        }

        public IAvaliacaoRepository AvaliacaoRepository
        {
            get
            {
                if (_avaliacaoRepositor == null)
                {
                    _avaliacaoRepositor = new AvaliacaoRepository(DbContext);
                }


                return _avaliacaoRepositor;
            }
        }
        #endregion

        public override void Save()
        {
            // Adds nothing to the base Save and only forwards the call.
            base.Save();
        }

        public static MockRepository<TDataModel> MockRepositoryCreate<TDataModel>() where TDataModel : class, new()
        {
            // A static method can use DbContext only because that member is static in the base, so
            // every mock shares that one context whichever unit of work instance is involved.
            return new MockRepository<TDataModel>(DbContext);
        }
    }
}
