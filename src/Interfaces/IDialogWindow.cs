namespace Dravevio.NextGenAP.Core.Interfaces
{
    /// <summary>
    /// Service to work with dialog windows. All pulbic methods are not thread-safe.
    /// </summary>
    public interface IDialogWindow
    {

        /// <summary>
        /// Displaye dialog with DataContext = <paramref name="dataContext"/> and setup result in Dialog.Closed event
        /// </summary>
        ///  <param name="dataContext">The view model for dialog</param>
        /// <typeparam name="TViewModel"></typeparam>
        /// <returns></returns>
        bool? ShowDialog<TViewModel>(TViewModel dataContext) where TViewModel : class;

        /// <summary>
        /// Displaye dialog with DataContext = <paramref name="dataContext"/> and registered by mapping
        /// from <typeparamref name="TViewModel"/> to XamlType, <paramref name="centerx"/>, <paramref name="centery"/>
        /// </summary>
        ///  <param name="dataContext"></param>
        ///  <param name="centery"></param>
        ///  <param name="centerx"></param>
        /// <typeparam name="TViewModel"></typeparam>
        /// <returns></returns>
        bool? ShowDialog<TViewModel>(TViewModel dataContext, double centerx, double centery) where TViewModel : class;

        /// <summary>
        /// Displaye non-modal dialog with DataContext = <paramref name="dataContext"/>
        /// </summary>
        /// <param name="dataContext"></param>
        /// <typeparam name="TViewModel"></typeparam>
        void Show<TViewModel>(TViewModel dataContext) where TViewModel : class;

        /// <summary>
        /// Close current dialog
        /// </summary>
        void Close();
    }
}
