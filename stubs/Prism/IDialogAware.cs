// Stands in for Prism's dialog contract (Prism is not served here): the interface alone, as nothing calls its members.
namespace Prism.Services.Dialogs
{
    public interface IDialogAware
    {
    }
}
