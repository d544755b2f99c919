/*
 * Declares a settings store with a reset to defaults, one save call for each group of frequency,
 * filter, display and export values, and two frequency helpers.
 */
using FrequencyUnit = dalreBex.Services.FrequencyUnit;

namespace dalreBex.Services
{
    public interface ISettingService
    {
        void ResetToDefaults();

        // Frequency settings
        void SaveFrequencySettings(FrequencyUnit unit, int sampleRate);

        // Filter settings
        void SaveFilterSettings(int numTaps, DesignMethod designMethod, WindowType windowType);

        // Display settings
        void SaveDisplaySettings(AppTheme theme, bool showGrid, int gridDensity);

        // Export settings
        void SaveExportSettings(ExportFormat format, bool autoSave, string lastUsedPath);

        // Helper methods
        double GetFrequencyMultiplier();

        string FormatFrequency(double frequency);


    }
}
