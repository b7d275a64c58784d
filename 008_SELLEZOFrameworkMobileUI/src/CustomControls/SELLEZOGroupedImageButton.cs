using System.Collections.Generic;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.CustomControls
{
    /// <summary>
    /// Botão do cabeçalho de um grupo da lista expansível: mostra ou esconde as células do grupo.
    /// </summary>
    public class SELLEZOGroupedImageButton : ImageButton
    {
        private readonly List<View> _items = new List<View>();

        public string ButtonDownImageSource { get; set; }

        public string ButtonUpImageSource { get; set; }

        public string Key { get; set; }

        public bool IsCollapsed { get; set; }

        public SELLEZOGroupedImageButton()
        {
            Clicked += (s, e) =>
            {
                IsCollapsed = !IsCollapsed;
                ChangeVisibilityContainers();
            };
        }

        /// <summary>
        /// Registra uma célula do grupo.
        /// </summary>
        public void AddReferenceItem(View item)
        {
            _items.Add(item);
        }

        /// <summary>
        /// Mostra ou esconde as células conforme o grupo está colapsado.
        /// </summary>
        public void ChangeVisibilityContainers()
        {
            Source = IsCollapsed ? ButtonDownImageSource : ButtonUpImageSource;
            foreach (var item in _items)
                item.IsVisible = !IsCollapsed;
        }
    }
}
