/*
 * Chooses the tile layout from a stored list-type number read through
 * CacheStorageHelper.VSListType on every selection. Because of this, all items follow that setting
 * and not their own data.
 */
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Components
{
    public class TilesDataTemplateSelector : DataTemplateSelector
    {
        public TilesDataTemplateSelector()
        {
        }

        public DataTemplate GridTilesTemplate { get; set; }
        public DataTemplate ListTilesTemplate { get; set; }
        public DataTemplate LargeTilesTemplate { get; set; }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // 1 gives grid, 2 list and 3 large tiles; any other value, such as 0, falls back to
            // grid. A template property left unset makes this return null.
            switch (CacheStorageHelper.VSListType())
            {
                case 1:
                    return GridTilesTemplate;
                case 2:
                    return ListTilesTemplate;
                case 3:
                    return LargeTilesTemplate;
                default:
                    return GridTilesTemplate;
            }
        }       
        
    }
}
