using Xamarin.Forms;

namespace MoneyFox.Controls
{
    /// <summary>
    ///     A page that is shown modally and closes itself with PopModalAsync.
    /// </summary>
    public class ModalContentPage : ContentPage
    {
    }
}
