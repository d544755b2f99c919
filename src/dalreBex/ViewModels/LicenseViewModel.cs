using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using dalreBex.Services;

namespace dalreBex.ViewModels
{
    public partial class LicenseViewModel : ObservableObject
    {
        private readonly ILicenseService _licenseService;

        [ObservableProperty]
        private string _licenseKey = string.Empty;
        [ObservableProperty]
        private string _statusMessage = string.Empty;
        [ObservableProperty]
        private bool _isBusy;

        public LicenseViewModel(ILicenseService licenseService)
        {
            _licenseService = licenseService;
        }

        [RelayCommand]
        private async Task ValidateLicenseAsync()
        {
            IsBusy = true;
            bool isValid = await _licenseService.ValidateLicenseAsync(LicenseKey);
            IsBusy = false;

            StatusMessage = isValid
                ? "Licencia activada."
                : "Licencia no válida. Compruebe la clave e inténtelo de nuevo.";
        }
    }
}
