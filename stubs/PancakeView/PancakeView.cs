// Stand-in for the Xamarin.Forms.PancakeView control library, which NuGet does not serve here:
// a plain ContentView with only the members the pages set. It draws no rounded corners or shadow.
namespace Xamarin.Forms.PancakeView
{
    public class PancakeView : ContentView
    {
        public CornerRadius CornerRadius { get; set; }

        public DropShadow Shadow { get; set; }
    }

    public class DropShadow
    {
    }
}
