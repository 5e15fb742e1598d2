/*
 * Prism dialog contract extended with a string identifier and a close method.
 */
using Prism.Services.Dialogs;

namespace BRARAVEL.Api.Client.UI
{
    public interface IShowDialog:IDialogAware
    {
        string Id { get; set; }
        void CloseDialog();
    }
}
