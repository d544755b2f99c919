namespace WinFormsApp1
{
    partial class MuestraRespuestas
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBoxRespuestas;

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
            panel1 = new Panel();
            pictureBoxRespuestas = new PictureBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxRespuestas).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(pictureBoxRespuestas);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1559, 968);
            panel1.TabIndex = 2;
            // 
            // pictureBoxRespuestas
            // 
            pictureBoxRespuestas.Location = new Point(30, 168);
            pictureBoxRespuestas.Name = "pictureBoxRespuestas";
            pictureBoxRespuestas.Size = new Size(1489, 422);
            pictureBoxRespuestas.TabIndex = 0;
            pictureBoxRespuestas.TabStop = false;
            pictureBoxRespuestas.Paint += pictureBoxRespuestas_Paint;
            // 
            // MuestraRespuestas
            // 

            AutoScaleDimensions = new SizeF(13F, 32F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "MuestraRespuestas";
            Size = new Size(1559, 968);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBoxRespuestas).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }

}
