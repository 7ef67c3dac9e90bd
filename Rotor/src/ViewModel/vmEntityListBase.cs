using System.Windows;
using Utilities.DataVirtualization;
using Utilities.MVVM;

namespace Rotor.ViewModel
{
    /// <summary>
    /// A workspace that lists the rows of one entity, read from TProvider a page at a time, with the
    /// row the user has selected. Entities.Refresh() reads the list again.
    /// </summary>
    public abstract class vmEntityListBase<TEntity, TView, TProvider> : MultiViewWorkspace<TView>
        where TEntity : class, new()
        where TView : FrameworkElement, new()
        where TProvider : IItemsProvider<TEntity>, new()
    {
        protected vmEntityListBase()
        {
            Entities = new VirtualizingCollection<TEntity>(new TProvider());
        }

        public VirtualizingCollection<TEntity> Entities { get; private set; }

        private TEntity selectedEntity;
        public TEntity SelectedEntity
        {
            get { return selectedEntity; }
            set
            {
                selectedEntity = value;
                OnPropertyChanged("SelectedEntity");
            }
        }
    }
}
