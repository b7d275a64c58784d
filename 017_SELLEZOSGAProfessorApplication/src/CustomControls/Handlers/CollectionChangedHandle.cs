using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace SELLEZO.SGAProfessor.Application.CustomControls.Handlers
{
    /// <summary>
    /// Mantém a lista de destino (por exemplo os Children de um layout) igual à origem, criando um
    /// item de destino por item de origem. Quando a origem notifica mudanças, o destino as segue
    /// até o Dispose.
    /// </summary>
    public class CollectionChangedHandle<TSyncType, T> : IDisposable where T : class
    {
        #region Variáveis

        private readonly IList<TSyncType> _target;
        private readonly IEnumerable<T> _source;
        private readonly Func<T, TSyncType> _projector;
        private readonly Action<TSyncType, T, int> _postAdd;

        #endregion

        /// <summary>
        /// Limpa o destino e o preenche com a origem; postAdd recebe o item criado, o item de origem
        /// e a posição.
        /// </summary>
        public CollectionChangedHandle(IList<TSyncType> target, IEnumerable<T> source, Func<T, TSyncType> projector, Action<TSyncType, T, int> postAdd = null)
        {
            _target = target;
            _source = source;
            _projector = projector;
            _postAdd = postAdd;

            Recarregar();

            if (_source is INotifyCollectionChanged observavel)
            {
                observavel.CollectionChanged += SourceCollectionChanged;
            }
        }

        #region Métodos

        private void Recarregar()
        {
            _target.Clear();

            if (_source == null)
            {
                return;
            }

            var posicao = 0;
            foreach (var item in _source.ToList())
            {
                Adicionar(item, posicao++);
            }
        }

        private void Adicionar(T item, int posicao)
        {
            var criado = _projector(item);
            _target.Insert(posicao, criado);
            _postAdd?.Invoke(criado, item, posicao);
        }

        private void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                    var posicao = e.NewStartingIndex;
                    foreach (T item in e.NewItems)
                    {
                        Adicionar(item, posicao++);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                    for (var i = 0; i < e.OldItems.Count; i++)
                    {
                        _target.RemoveAt(e.OldStartingIndex);
                    }
                    break;

                default:
                    // Substituição, movimentação, limpeza ou mudança sem posição: refaz o destino.
                    Recarregar();
                    break;
            }
        }

        public void Dispose()
        {
            if (_source is INotifyCollectionChanged observavel)
            {
                observavel.CollectionChanged -= SourceCollectionChanged;
            }
        }

        #endregion
    }
}
