/*
 * Keeps eleven app settings both in memory and in an IPreferences store. The constructor loads
 * each one under its key, with a default for absent keys. Every property setter raises
 * PropertyChanged and writes the new value only when it differs from the current one. Enum
 * settings are stored as their int values and cast back on load. ResetToDefaults clears the store,
 * writes every default and notifies all properties, while the Save methods just assign groups of
 * properties through their setters.
 */
using System.Runtime.CompilerServices;
using dalreBex.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Storage;

namespace dalreBex.Services;

public class SettingsService : ObservableObject, ISettingService
{
    private readonly IPreferences _preferences;

    private const string FrequencyUnitKey = "frequency_unit";
    private const string ExportFormatKey = "export_format";
    private const string ThemeKey = "app_theme";
    private const string DesignMethodKey = "design_method";
    private const string WindowTypeKey = "window_type";
    private const string SampleRateKey = "sample_rate";
    private const string NumTapsKey = "num_taps";
    private const string LastUsedPathKey = "last_used_path";
    private const string AutoSaveKey = "auto_save";
    private const string ShowGridKey = "show_grid";
    private const string GridDensityKey = "grid_density";

    /// <summary>
    /// These defaults are used when a key is absent, such as on first launch, and by
    /// ResetToDefaults.
    /// </summary>
    private const FrequencyUnit DefaultFrequencyUnit = FrequencyUnit.Hz;
    private const ExportFormat DefaultExportFormat = ExportFormat.Text;
    private const AppTheme DefaultTheme = AppTheme.System;
    private const DesignMethod DefaultDesignMethod = DesignMethod.Window;
    private const WindowType DefaultWindowType = WindowType.Hamming;
    private const int DefaultSampleRate = 48000;
    private const int DefaultNumTaps = 512;
    private const bool DefaultAutoSave = true;
    private const bool DefaultShowGrid = true;
    private const int DefaultGridDensity = 5;

    /// <summary>
    /// These backing fields are filled directly by LoadSettings and ResetToDefaults, bypassing the
    /// setters, so loading writes nothing back and raises no change events.
    /// </summary>
    private FrequencyUnit _frequencyUnit;
    private ExportFormat _exportFormat;
    private AppTheme _theme;
    private DesignMethod _designMethod;
    private WindowType _windowType;
    private int _sampleRate;
    private int _numTaps;
    private bool _autoSave;
    private bool _showGrid;
    private int _gridDensity;

    public FrequencyUnit FrequencyUnit
    {
        get => _frequencyUnit;
        set
        {
            // SetProperty returns false for an equal value, so assigning the current unit neither
            // notifies nor touches storage; every property below follows the same pattern.
            if (SetProperty(ref _frequencyUnit, value))
            {
                _preferences.Set(FrequencyUnitKey, (int)value);//FrequencyUnit que se usa actualmente.
            }
        }
    }

    public ExportFormat ExportFormat
    {
        get => _exportFormat;
        set
        {
            if (SetProperty(ref _exportFormat, value))
            {
                _preferences.Set(ExportFormatKey, (int)value);//formato de exportación
            }
        }
    }

    public AppTheme Theme
    {
        get => _theme;
        set
        {
            if (SetProperty(ref _theme, value))
            {
                _preferences.Set(ThemeKey, (int)value);//el tema que usa la app actualmente
            }
        }
    }

    public DesignMethod DesignMethod
    {
        get => _designMethod;
        set
        {
            if (SetProperty(ref _designMethod, value))
            {
                _preferences.Set(DesignMethodKey, (int)value);//el metodo de diseño default
            }
        }
    }

    public WindowType WindowType
    {
        get => _windowType;
        set
        {
            if (SetProperty(ref _windowType, value))
            {
                _preferences.Set(WindowTypeKey, (int)value);//el tiopo de ventana que se usa para filtrar
            }
        }
    }

    public int SampleRate
    {
        get => _sampleRate;
        set
        {
            if (SetProperty(ref _sampleRate, value))
            {
                _preferences.Set(SampleRateKey, value);//sample rate que se uso ultimo
            }
        }
    }

    public int NumTaps
    {
        get => _numTaps;
        set
        {
            if (SetProperty(ref _numTaps, value))
            {
                _preferences.Set(NumTapsKey, value);//numero de taps que se uso ultimo
            }
        }
    }

    /// <summary>
    /// Declared next to its property, but it goes through the same load and reset path as the other
    /// backing fields.
    /// </summary>
    private string _lastUsedPath = string.Empty;
    public string LastUsedPath
    {
        get => _lastUsedPath;
        set
        {
            if (SetProperty(ref _lastUsedPath, value))
            {
                _preferences.Set(LastUsedPathKey, value);//ultima carpeta donde se exporto o importo archivos de filtros.
            }
        }
    }

    public bool AutoSave
    {
        get => _autoSave;
        set
        {
            if (SetProperty(ref _autoSave, value))
            {
                _preferences.Set(AutoSaveKey, value);
            }
        }
    }

    public bool ShowGrid
    {
        get => _showGrid;
        set
        {
            if (SetProperty(ref _showGrid, value))
            {
                _preferences.Set(ShowGridKey, value);
            }
        }
    }

    public int GridDensity
    {
        get => _gridDensity;
        set
        {
            if (SetProperty(ref _gridDensity, value))
            {
                _preferences.Set(GridDensityKey, value);
            }
        }
    }

    public SettingsService(IPreferences preferences)
    {
        // A null argument selects Preferences.Default; this must happen before LoadSettings, which
        // reads from this field.
        _preferences = preferences ?? Preferences.Default;
        LoadSettings();
    }

    private void LoadSettings()
    {
        try
        {
            // Each enum setting read back is the stored int cast directly, so a number with no
            // matching member still loads as that raw value.
            _frequencyUnit = (FrequencyUnit)_preferences.Get(FrequencyUnitKey, (int)DefaultFrequencyUnit);
            _exportFormat = (ExportFormat)_preferences.Get(ExportFormatKey, (int)DefaultExportFormat);
            _theme = (AppTheme)_preferences.Get(ThemeKey, (int)DefaultTheme);
            _designMethod = (DesignMethod)_preferences.Get(DesignMethodKey, (int)DefaultDesignMethod);
            _windowType = (WindowType)_preferences.Get(WindowTypeKey, (int)DefaultWindowType);
            _sampleRate = _preferences.Get(SampleRateKey, DefaultSampleRate);
            _numTaps = _preferences.Get(NumTapsKey, DefaultNumTaps);
            _lastUsedPath = _preferences.Get(LastUsedPathKey, string.Empty);
            _autoSave = _preferences.Get(AutoSaveKey, DefaultAutoSave);
            _showGrid = _preferences.Get(ShowGridKey, DefaultShowGrid);
            _gridDensity = _preferences.Get(GridDensityKey, DefaultGridDensity);
        }
        catch (Exception)
        {
            // Any exception from a read discards all saved settings, not only the one that failed.
            ResetToDefaults();
        }
    }

    public void ResetToDefaults()
    {
        try
        {
            // Clear empties the whole preference store, so any other keys kept in the same store
            // are removed as well.
            _preferences.Clear();

            // Reset to default values
            _frequencyUnit = DefaultFrequencyUnit;
            _exportFormat = DefaultExportFormat;
            _theme = DefaultTheme;
            _designMethod = DefaultDesignMethod;
            _windowType = DefaultWindowType;
            _sampleRate = DefaultSampleRate;
            _numTaps = DefaultNumTaps;
            _lastUsedPath = string.Empty;
            _autoSave = DefaultAutoSave;
            _showGrid = DefaultShowGrid;
            _gridDensity = DefaultGridDensity;

            // Defaults are written back explicitly so the store matches the fields again after
            // Clear.
            _preferences.Set(FrequencyUnitKey, (int)_frequencyUnit);
            _preferences.Set(ExportFormatKey, (int)_exportFormat);
            _preferences.Set(ThemeKey, (int)_theme);
            _preferences.Set(DesignMethodKey, (int)_designMethod);
            _preferences.Set(WindowTypeKey, (int)_windowType);
            _preferences.Set(SampleRateKey, _sampleRate);
            _preferences.Set(NumTapsKey, _numTaps);
            _preferences.Set(LastUsedPathKey, _lastUsedPath);
            _preferences.Set(AutoSaveKey, _autoSave);
            _preferences.Set(ShowGridKey, _showGrid);
            _preferences.Set(GridDensityKey, _gridDensity);

            // Notify all properties changed to update any bound UI
            OnPropertyChanged(nameof(FrequencyUnit));
            // Together with the FrequencyUnit notification above, one event per property is raised
            // by hand, since the fields were set directly and no setter fired.
            OnPropertyChanged(nameof(ExportFormat));
            OnPropertyChanged(nameof(Theme));
            OnPropertyChanged(nameof(DesignMethod));
            OnPropertyChanged(nameof(WindowType));
            OnPropertyChanged(nameof(SampleRate));
            OnPropertyChanged(nameof(NumTaps));
            OnPropertyChanged(nameof(LastUsedPath));
            OnPropertyChanged(nameof(AutoSave));
            OnPropertyChanged(nameof(ShowGrid));
            OnPropertyChanged(nameof(GridDensity));
        }
        catch (Exception)
        {
            // A bare throw keeps the original stack trace; a failure partway through leaves the
            // fields and the store only partly reset.
            throw;
        }
    }

    // Métodos para cada grupo de configuraciones
    public void SaveFrequencySettings(FrequencyUnit unit, int sampleRate)
    {
        // Each assignment goes through its setter, so each changed value is written and notified
        // separately and unchanged ones are skipped; the other Save methods below work the same
        // way.
        FrequencyUnit = unit;
        SampleRate = sampleRate;
    }

    public void SaveFilterSettings(int numTaps, DesignMethod designMethod, WindowType windowType)
    {
        NumTaps = numTaps;
        DesignMethod = designMethod;
        WindowType = windowType;
    }

    /// <summary>
    /// Theme is only stored and notified here; nothing in this class applies it to the running app.
    /// </summary>
    public void SaveDisplaySettings(AppTheme theme, bool showGrid, int gridDensity)
    {
        Theme = theme;
        ShowGrid = showGrid;
        GridDensity = gridDensity;
    }

    public void SaveExportSettings(ExportFormat format, bool autoSave, string lastUsedPath)
    {
        ExportFormat = format;
        AutoSave = autoSave;
        LastUsedPath = lastUsedPath;
    }

    // Métodos auxiliares para conversiones
    public double GetFrequencyMultiplier()
    {
        // Only kHz selects 1000; any other unit gives 1.0.
        return FrequencyUnit == FrequencyUnit.kHz ? 1000.0 : 1.0;
    }

    public string FormatFrequency(double frequency)
    {
        // Input is taken in Hz: 1500 shows as "1.50 kHz" in kHz mode and "1500 Hz" otherwise,
        // using the current culture's decimal separator.
        return FrequencyUnit == FrequencyUnit.kHz
            ? $"{frequency / 1000.0:F2} kHz"
            : $"{frequency:F0} Hz";
    }
}
