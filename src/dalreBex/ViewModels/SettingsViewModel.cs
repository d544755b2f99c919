/*
 * Backs a settings screen. It copies values from SettingsService into bindable properties and
 * writes the edited values back only through SaveSettings, after checking sample rate and tap
 * count. The constructor builds the option lists from enum values, wires the three commands, then
 * starts loading the settings and after them the license status. ResetToDefaults asks for
 * confirmation, resets the service and reloads from it. License details come from an injected
 * ILicenseService or, failing that, from the app container through ServiceHelper, and keep their
 * defaults if neither supplies one.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using dalreBex.Services;
using dalreBex.Utils;
using AppTheme = dalreBex.Services.AppTheme;

namespace dalreBex.ViewModels
{
    public partial class SettingsViewModel : ObservableObject
    {
        /// <summary>
        /// Source and destination of every setting. This view model reads and writes its properties
        /// directly, with no copy of its own beyond the bound fields.
        /// </summary>
        private readonly SettingsService _settingsService;
        /// <summary>
        /// May be null when neither the constructor argument nor the app container provides a
        /// service. LoadLicenseStatus checks for that before using it.
        /// </summary>
        private readonly ILicenseService _licenseService;
        /// <summary>
        /// Shown until a license lookup returns an email. LoadLicenseStatus falls back to this same
        /// text when the email is null or empty.
        /// </summary>
        private string _registeredEmail = "No registrado";
        private bool _isLicenseValid = false;

        /// <summary>
        /// settingsService is required and throws ArgumentNullException when null, while
        /// licenseService may be omitted.
        /// </summary>
        public SettingsViewModel(SettingsService settingsService, ILicenseService? licenseService = null)
        {
            try
            {
                _settingsService = settingsService ?? throw new ArgumentNullException(nameof(settingsService));
                // The fallback lookup yields null if the MAUI container is not reachable yet, for
                // example before the app handler exists.
                _licenseService = licenseService ?? ServiceHelper.GetService<ILicenseService>();

                // Inicializar colecciones
                FrequencyUnits = new ObservableCollection<object>(Enum.GetValues(typeof(FrequencyUnit)).Cast<object>());
                // Each collection holds the boxed enum values in declaration order, so a picker
                // bound to one lists every member of that enum.
                ExportFormats = new ObservableCollection<object>(Enum.GetValues(typeof(ExportFormat)).Cast<object>());
                DesignMethods = new ObservableCollection<object>(Enum.GetValues(typeof(DesignMethod)).Cast<object>());
                WindowTypes = new ObservableCollection<object>(Enum.GetValues(typeof(WindowType)).Cast<object>());
                // AppTheme here is the alias for dalreBex.Services.AppTheme, not the MAUI type of
                // the same name.
                AppThemes = new ObservableCollection<object>(Enum.GetValues(typeof(AppTheme)).Cast<object>());

                // Inicializar comandos
                ResetToDefaultsCommand = new RelayCommand(ResetToDefaults);
                SaveSettingsCommand = new RelayCommand(SaveSettings);
                // An async command, so that the Shell navigation inside it can be awaited.
                NavigateToLicenseCommand = new AsyncRelayCommand(NavigateToLicense);

                // Loading settings comes before loading license status. The constructor does not
                // wait for either to finish, so bound properties fill in as each load completes.
                LoadSettings();
                LoadLicenseStatus();
            }
            catch (Exception ex)
            {
                // Any failure above reaches whoever resolves or constructs the view model.
                throw;
            }
        }

        // Propiedades de licencia
        public bool IsLicenseValid
        {
            get => _isLicenseValid;
            // SetProperty raises PropertyChanged only when the new value differs from the stored
            // one.
            set => SetProperty(ref _isLicenseValid, value);
        }

        public string RegisteredEmail
        {
            get => _registeredEmail;
            set => SetProperty(ref _registeredEmail, value);
        }

        // Comando para navegar a licencia
        public ICommand NavigateToLicenseCommand { get; }

        /// <summary>
        /// The toolkit generates a public SelectedFrequencyUnit property with change notification
        /// from this field. Every [ObservableProperty] field below works the same way, and the rest
        /// of the class uses those generated PascalCase names.
        /// </summary>
        [ObservableProperty]
        private FrequencyUnit selectedFrequencyUnit;

        [ObservableProperty]
        private ExportFormat selectedExportFormat;

        [ObservableProperty]
        private DesignMethod selectedDesignMethod;

        [ObservableProperty]
        private WindowType selectedWindowType;

        /// <summary>
        /// Kept as an int. SaveSettings rejects zero or negative values before writing it back to
        /// the service.
        /// </summary>
        [ObservableProperty]
        private int sampleRate;

        [ObservableProperty]
        private int numTaps;

        [ObservableProperty]
        private bool autoSave;

        [ObservableProperty]
        private bool showGrid;

        [ObservableProperty]
        private int gridDensity;

        [ObservableProperty]
        private AppTheme selectedTheme;

        // Define ObservableCollection explícitamente para garantizar la notificación de cambios
        public ObservableCollection<object> FrequencyUnits { get; private set; }
        public ObservableCollection<object> ExportFormats { get; private set; }
        public ObservableCollection<object> AppThemes { get; private set; }
        public ObservableCollection<object> DesignMethods { get; private set; }
        public ObservableCollection<object> WindowTypes { get; private set; }

        public ICommand ResetToDefaultsCommand { get; }
        public ICommand SaveSettingsCommand { get; }
        /// <summary>
        /// Copies every setting from the service into the bindable properties inside a main-thread
        /// delegate, because each generated setter raises PropertyChanged for the bound controls.
        /// </summary>
        public async Task LoadSettingsAsync()
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    try
                    {
                        SelectedFrequencyUnit = _settingsService.FrequencyUnit;
                        SelectedExportFormat = _settingsService.ExportFormat;
                        SelectedDesignMethod = _settingsService.DesignMethod;
                        SelectedWindowType = _settingsService.WindowType;
                        SelectedTheme = _settingsService.Theme;
                        SampleRate = _settingsService.SampleRate;
                        NumTaps = _settingsService.NumTaps;
                        AutoSave = _settingsService.AutoSave;
                        ShowGrid = _settingsService.ShowGrid;
                        GridDensity = _settingsService.GridDensity;
                    }
                    catch (Exception ex)
                    {
                        // Rethrowing hands the error to the outer catch, which is where the alert
                        // is shown.
                        throw;
                    }
                });
            }
            catch (Exception ex)
            {
                // No alert can be shown without a main page, so a load failure then passes without
                // any message.
                if (Application.Current?.MainPage != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        return Application.Current.MainPage.DisplayAlert(
                            "Error",
                            "No se pudieron cargar las configuraciones.",
                            "Aceptar");
                    });
                }
            }
        }

        /// <summary>
        /// Synchronous entry point that starts LoadSettingsAsync without waiting for it. Callers
        /// may regain control before the values are set, and errors are handled inside
        /// LoadSettingsAsync.
        /// </summary>
        public void LoadSettings()
        {
            LoadSettingsAsync();
        }

        /// <summary>
        /// Carga el estado de licencia actual
        /// </summary>
        private async void LoadLicenseStatus()
        {
            try
            {
                if (_licenseService != null)
                {
                    // A null result, or one whose IsValid is false, counts as unlicensed.
                    var licenseInfo = await _licenseService.GetCurrentLicenseAsync();
                    IsLicenseValid = licenseInfo?.IsValid ?? false;
                    // A missing or empty email falls back to the placeholder text.
                    RegisteredEmail = !string.IsNullOrEmpty(licenseInfo?.Email) ? licenseInfo.Email : "No registrado";
                }
            }
            catch (Exception ex)
            {
                // A failed lookup leaves the license marked invalid and shows an error text in
                // place of the email.
                IsLicenseValid = false;
                RegisteredEmail = "Error al cargar";
            }
        }

        /// <summary>
        /// Navega a la página de licencia
        /// </summary>
        private async Task NavigateToLicense()
        {
            try
            {
                // Navigation only proceeds once a main page exists. The route starts with //,
                // which makes it an absolute Shell route rather than a push onto the current
                // stack.
                if (Application.Current?.MainPage != null)
                {
                    // Navegar a la página de licencia usando Shell
                    await Shell.Current.GoToAsync("//LicensePage");
                }
            }
            catch (Exception ex)
            {
                // Any routing failure, such as an unknown route, becomes an alert instead of
                // escaping the command.
                await Application.Current.MainPage.DisplayAlert("Error", "No se pudo abrir la página de licencia.", "Aceptar");
            }
        }

        /// <summary>
        /// Runs as a RelayCommand action, so exceptions are caught here and shown as alerts. It
        /// returns without feedback when there is no main page to show dialogs on.
        /// </summary>
        private async void SaveSettings()
        {
            if (Application.Current?.MainPage == null)
                return;

            try
            {
                // Validar valores antes de guardarlos
                if (SampleRate <= 0)
                {
                    // The checks run in order and stop at the first failure, so the service is
                    // left untouched whenever either value is invalid.
                    await Application.Current.MainPage.DisplayAlert(
                        "Error",
                        "La frecuencia de muestreo debe ser mayor que cero.",
                        "Aceptar");
                    return;
                }

                // For example, NumTaps 0 with SampleRate 48000 passes the first check and stops
                // here, with nothing saved.
                if (NumTaps <= 0)
                {
                    await Application.Current.MainPage.DisplayAlert(
                        "Error",
                        "El número de taps debe ser mayor que cero.",
                        "Aceptar");
                    return;
                }

                // Guardar todas las configuraciones
                _settingsService.FrequencyUnit = SelectedFrequencyUnit;
                // Values are written one property at a time. If a setter throws partway through,
                // the earlier ones stay written while the user sees the error alert.
                _settingsService.SampleRate = SampleRate;
                _settingsService.NumTaps = NumTaps;
                _settingsService.DesignMethod = SelectedDesignMethod;
                _settingsService.WindowType = SelectedWindowType;
                _settingsService.Theme = SelectedTheme;
                _settingsService.ShowGrid = ShowGrid;
                _settingsService.GridDensity = GridDensity;
                _settingsService.ExportFormat = SelectedExportFormat;
                _settingsService.AutoSave = AutoSave;

                // Mostrar confirmación
                await Application.Current.MainPage.DisplayAlert(
                    "Configuración",
                    "Los cambios se han guardado correctamente.",
                    "Aceptar");
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(
                    "Error",
                    "No se pudieron guardar los cambios. Por favor, intente nuevamente.",
                    "Aceptar");
            }
        }

        /// <summary>
        /// Nothing changes unless the user confirms. The service is reset first, and the screen is
        /// then reloaded from it.
        /// </summary>
        private async void ResetToDefaults()
        {
            if (Application.Current?.MainPage == null)
                return;

            try
            {
                bool confirm = await Application.Current.MainPage.DisplayAlert(
                    "Restablecer configuración",
                    "¿Está seguro de que desea restablecer todas las configuraciones a sus valores predeterminados?",
                    "Sí, restablecer",
                    "Cancelar");

                if (confirm)
                {
                    // Must run before the reload, because LoadSettings reads its values back from
                    // the service.
                    _settingsService.ResetToDefaults();

                    // Recargar valores predeterminados en la interfaz de usuario
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        // LoadSettings starts the reload without waiting for it. The explicit
                        // notifications below make bindings re-read the properties, even where a
                        // value ended up unchanged and its setter raised nothing.
                        LoadSettings();

                        // Forzar actualización de UI
                        OnPropertyChanged(nameof(SelectedFrequencyUnit));
                        OnPropertyChanged(nameof(SelectedExportFormat));
                        OnPropertyChanged(nameof(SelectedDesignMethod));
                        OnPropertyChanged(nameof(SelectedWindowType));
                        OnPropertyChanged(nameof(SampleRate));
                        OnPropertyChanged(nameof(NumTaps));
                        OnPropertyChanged(nameof(AutoSave));
                        OnPropertyChanged(nameof(ShowGrid));
                        OnPropertyChanged(nameof(GridDensity));

                        // Returning the alert task means InvokeOnMainThreadAsync, and so the outer
                        // await, completes only after the user dismisses the dialog.
                        return Application.Current.MainPage.DisplayAlert(
                            "Configuración",
                            "Se han restablecido todas las configuraciones a sus valores predeterminados.",
                            "Aceptar");
                    });
                }
            }
            catch (Exception ex)
            {
                // Covers failures from the confirmation dialog, the service reset or the reload.
                await Application.Current.MainPage.DisplayAlert(
                    "Error",
                    "No se pudieron restablecer las configuraciones. Por favor, intente nuevamente.",
                    "Aceptar");
            }
        }
    }
}
