using System.Collections.Generic;

namespace WinFormsApp1
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NumericUpDown nMinMag;
        private System.Windows.Forms.NumericUpDown nMaxMag;
        private System.Windows.Forms.NumericUpDown nMinFase;
        private System.Windows.Forms.NumericUpDown nMaxPhase;
        private System.Windows.Forms.NumericUpDown numericUpDownHPF;
        private System.Windows.Forms.NumericUpDown numericUpDownPendiente_hpf_PENDIENTE;
        private System.Windows.Forms.NumericUpDown numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente;
        private System.Windows.Forms.PictureBox pictureBoxRespuestas;
        private System.Windows.Forms.ComboBox comboBoxSoftwareEntrada;
        private System.Windows.Forms.ComboBox comboBox5;

        private System.Windows.Forms.NumericUpDown TAPS;
        private System.Windows.Forms.NumericUpDown numericupdaownFS;
        private System.Windows.Forms.PictureBox pictureBoxIxvolixSaluda;
        private System.Windows.Forms.Panel panelDerecho;
        private System.Windows.Forms.ComboBox comboBoxTipoDeExportacion;

        private System.Windows.Forms.NumericUpDown numericUpDownFreqMaxima;
        private System.Windows.Forms.NumericUpDown numericUpDownFreqMinima;
        private bool activado = false;

        public double FreqMinSeleccionada = 20;
        public double FreqMaxSeleccionada = 4000;

        Respuesta respuesta;

        private List<double> impulso;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
