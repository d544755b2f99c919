namespace WinFormsApp1
{
    partial class UI_para_FreqMagFase
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            numericUpDownFase1 = new NumericUpDown();
            numericUpDownSuavizado1 = new NumericUpDown();
            numericUpDownMag1 = new NumericUpDown();
            numericUpDownSmoothing = new NumericUpDown();
            button22 = new Button();
            numericUpDownFrecuencia1 = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)numericUpDownFase1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSuavizado1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownMag1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSmoothing).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownFrecuencia1).BeginInit();
            SuspendLayout();
            // 
            // numericUpDownFase1
            // 
            numericUpDownFase1.DecimalPlaces = 1;
            numericUpDownFase1.Location = new Point(552, 17);
            numericUpDownFase1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDownFase1.Minimum = new decimal(new int[] { 10000, 0, 0, int.MinValue });
            numericUpDownFase1.Name = "numericUpDownFase1";
            numericUpDownFase1.Size = new Size(106, 39);
            numericUpDownFase1.TabIndex = 59;
            // 
            // numericUpDownSuavizado1
            // 
            numericUpDownSuavizado1.DecimalPlaces = 1;
            numericUpDownSuavizado1.Location = new Point(679, 17);
            numericUpDownSuavizado1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDownSuavizado1.Minimum = new decimal(new int[] { 10000, 0, 0, int.MinValue });
            numericUpDownSuavizado1.Name = "numericUpDownSuavizado1";
            numericUpDownSuavizado1.Size = new Size(106, 39);
            numericUpDownSuavizado1.TabIndex = 57;
            numericUpDownSuavizado1.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // numericUpDownMag1
            // 
            numericUpDownMag1.DecimalPlaces = 1;
            numericUpDownMag1.Location = new Point(294, 16);
            numericUpDownMag1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDownMag1.Minimum = new decimal(new int[] { 10000, 0, 0, int.MinValue });
            numericUpDownMag1.Name = "numericUpDownMag1";
            numericUpDownMag1.Size = new Size(121, 39);
            numericUpDownMag1.TabIndex = 60;
            // 
            // numericUpDownSmoothing
            // 
            numericUpDownSmoothing.DecimalPlaces = 1;
            numericUpDownSmoothing.Location = new Point(432, 17);
            numericUpDownSmoothing.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDownSmoothing.Minimum = new decimal(new int[] { 10000, 0, 0, int.MinValue });
            numericUpDownSmoothing.Name = "numericUpDownSmoothing";
            numericUpDownSmoothing.Size = new Size(99, 39);
            numericUpDownSmoothing.TabIndex = 58;
            numericUpDownSmoothing.Value = new decimal(new int[] { 6, 0, 0, 0 });
            numericUpDownSmoothing.Visible = false;
            // 
            // button22
            // 
            button22.Location = new Point(20, 12);
            button22.Name = "button22";
            button22.Size = new Size(85, 44);
            button22.TabIndex = 61;
            button22.Text = "-";
            button22.UseVisualStyleBackColor = true;
            // 
            // numericUpDownFrecuencia1
            // 
            numericUpDownFrecuencia1.DecimalPlaces = 1;
            numericUpDownFrecuencia1.Location = new Point(128, 17);
            numericUpDownFrecuencia1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numericUpDownFrecuencia1.Minimum = new decimal(new int[] { 10000, 0, 0, int.MinValue });
            numericUpDownFrecuencia1.Name = "numericUpDownFrecuencia1";
            numericUpDownFrecuencia1.Size = new Size(140, 39);
            numericUpDownFrecuencia1.TabIndex = 56;
            numericUpDownFrecuencia1.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // UI_para_FreqMagFase
            // 
            AutoScaleDimensions = new SizeF(13F, 32F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(numericUpDownFase1);
            Controls.Add(numericUpDownSuavizado1);
            Controls.Add(numericUpDownMag1);
            Controls.Add(numericUpDownSmoothing);
            Controls.Add(button22);
            Controls.Add(numericUpDownFrecuencia1);
            Name = "UI_para_FreqMagFase";
            Size = new Size(811, 72);
            ((System.ComponentModel.ISupportInitialize)numericUpDownFase1).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSuavizado1).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownMag1).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSmoothing).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownFrecuencia1).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.NumericUpDown numericUpDownFase1;
        private System.Windows.Forms.NumericUpDown numericUpDownSuavizado1;
        private System.Windows.Forms.NumericUpDown numericUpDownMag1;
        private System.Windows.Forms.NumericUpDown numericUpDownSmoothing;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.NumericUpDown numericUpDownFrecuencia1;
    }
}
