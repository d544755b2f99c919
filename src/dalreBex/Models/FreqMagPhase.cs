/*
 * Holds one frequency-response sample (frequency, magnitude in dB and phase) and raises
 * PropertyChanged from each setter only when the stored value actually changes, so bound views
 * refresh on real edits.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace dalreBex.Models
{
    public class FreqMagPhase : INotifyPropertyChanged
    {
        private double _frecuencia, _magnitudDB, _fase;

        /// <summary>
        /// Degrees are stored apart from _fase, and neither setter updates the other.
        /// </summary>
        private double _faseGrados;

        public FreqMagPhase(double frecuencia, double magnitudDB, double faseGrados)
        {
            // Assigning through the properties raises PropertyChanged here, but no handler can be
            // attached yet, so nothing is notified.
            Frecuencia = frecuencia;
            MagnitudDB = magnitudDB;
            FaseGrados = faseGrados;
        }

        public double FaseGrados
        {
            get => _faseGrados;
            set
            {
                // Skips notification for an unchanged value; since NaN never equals itself,
                // assigning NaN always raises the event.
                if (_faseGrados != value)
                {
                    _faseGrados = value;
                    OnPropertyChanged();
                }
            }
        }

        public double Frecuencia
        {
            get => _frecuencia;
            set
            {
                if (_frecuencia != value)
                {
                    _frecuencia = value;
                    OnPropertyChanged();
                }
            }
        }

        public double MagnitudDB
        {
            get => _magnitudDB;
            set
            {
                if (_magnitudDB != value)
                {
                    _magnitudDB = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The constructor never sets this, so it stays 0 until assigned.
        /// </summary>
        public double Fase
        {
            get => _fase;
            set
            {
                if (_fase != value)
                {
                    _fase = value;
                    OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling setter's name, for example "MagnitudDB".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
