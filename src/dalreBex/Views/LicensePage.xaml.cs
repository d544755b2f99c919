using dalreBex.ViewModels;

namespace dalreBex.Views;

public partial class LicensePage : ContentPage
{
    public LicensePage(LicenseViewModel viewModel)
    {
        BindingContext = viewModel;
        InitializeComponent();
    }
}
