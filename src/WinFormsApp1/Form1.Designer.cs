using System.Collections.Generic;

namespace WinFormsApp1
{
    partial class Form1
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.button10 = new System.Windows.Forms.Button();
			this.button11 = new System.Windows.Forms.Button();
			this.button13 = new System.Windows.Forms.Button();
			this.button12 = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button15 = new System.Windows.Forms.Button();
			this.button14 = new System.Windows.Forms.Button();
			this.pictureBoxMagnitud = new System.Windows.Forms.PictureBox();
			this.panel11 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.numericUpDownFreqMaxima = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.numericUpDownFreqMinima = new System.Windows.Forms.NumericUpDown();
			this.comboBox5 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxTipoDeExportacion = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.TAPS = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFS = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.button34 = new System.Windows.Forms.Button();
			this.comboBoxSoftwareEntrada = new System.Windows.Forms.ComboBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.nMaxMag = new System.Windows.Forms.NumericUpDown();
			this.label21 = new System.Windows.Forms.Label();
			this.nMinMag = new System.Windows.Forms.NumericUpDown();
			this.nMaxPhase = new System.Windows.Forms.NumericUpDown();
			this.label22 = new System.Windows.Forms.Label();
			this.nMinFase = new System.Windows.Forms.NumericUpDown();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label28 = new System.Windows.Forms.Label();
			this.numericUpDownPendiente_hpf_PENDIENTE = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente = new System.Windows.Forms.NumericUpDown();
			this.button33 = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.button32 = new System.Windows.Forms.Button();
			this.label26 = new System.Windows.Forms.Label();
			this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
			this.button31 = new System.Windows.Forms.Button();
			this.panel8 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.button24 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonIDFT = new System.Windows.Forms.Button();
			this.numericUpDownFrecuencia5 = new System.Windows.Forms.NumericUpDown();
			this.button17 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDownFase1 = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownSuavizado1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownSuavizado2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFase2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFase5 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownSuavizado3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownSuavizado5 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFase3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownSuavizado4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFase4 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFrecuencia1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFrecuencia4 = new System.Windows.Forms.NumericUpDown();
			this.button18 = new System.Windows.Forms.Button();
			this.button26 = new System.Windows.Forms.Button();
			this.button22 = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.numericUpDownFrecuencia2 = new System.Windows.Forms.NumericUpDown();
			this.button25 = new System.Windows.Forms.Button();
			this.button23 = new System.Windows.Forms.Button();
			this.numericUpDownFrecuencia3 = new System.Windows.Forms.NumericUpDown();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDownMag1 = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDownSmoothing = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMag2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMag5 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown7 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMag3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown9 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMag4 = new System.Windows.Forms.NumericUpDown();
			this.label25 = new System.Windows.Forms.Label();
			this.numericUpDownHPF = new System.Windows.Forms.NumericUpDown();
			this.button30 = new System.Windows.Forms.Button();
			this.panel6 = new System.Windows.Forms.Panel();
			this.button29 = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.button21 = new System.Windows.Forms.Button();
			this.textBoxmag2 = new System.Windows.Forms.TextBox();
			this.textboxfase2 = new System.Windows.Forms.TextBox();
			this.textBoxFaseMemoria = new System.Windows.Forms.TextBox();
			this.pictureBoxRespuestas = new System.Windows.Forms.PictureBox();
			this.textBoxFreq2 = new System.Windows.Forms.TextBox();
			this.textBoxMagMemoria = new System.Windows.Forms.TextBox();
			this.textBoxFrecuencia3 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.pictureBoxIxvolixSaluda = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button16 = new System.Windows.Forms.Button();
			this.button19 = new System.Windows.Forms.Button();
			this.panelDerecho = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMagnitud)).BeginInit();
			this.panel11.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreqMaxima)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreqMinima)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TAPS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nMaxMag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nMinMag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nMaxPhase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nMinFase)).BeginInit();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPendiente_hpf_PENDIENTE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			this.panel8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia5)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia3)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSmoothing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHPF)).BeginInit();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRespuestas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIxvolixSaluda)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelDerecho.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(505, -23);
			this.button1.Margin = new System.Windows.Forms.Padding(6);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(212, 92);
			this.button1.TabIndex = 0;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(565, 114);
			this.button2.Margin = new System.Windows.Forms.Padding(6);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(197, 87);
			this.button2.TabIndex = 1;
			this.button2.Text = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(-23, 221);
			this.button4.Margin = new System.Windows.Forms.Padding(6);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(355, 116);
			this.button4.TabIndex = 3;
			this.button4.Text = "button4";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(-23, 384);
			this.button5.Margin = new System.Windows.Forms.Padding(6);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(355, 116);
			this.button5.TabIndex = 4;
			this.button5.Text = "button5";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(-23, 535);
			this.button6.Margin = new System.Windows.Forms.Padding(6);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(355, 114);
			this.button6.TabIndex = 5;
			this.button6.Text = "button6";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(672, -84);
			this.button7.Margin = new System.Windows.Forms.Padding(6);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(139, 49);
			this.button7.TabIndex = 6;
			this.button7.Text = "button7";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(-23, 661);
			this.button8.Margin = new System.Windows.Forms.Padding(6);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(355, 114);
			this.button8.TabIndex = 7;
			this.button8.Text = "button8";
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// button9
			// 
			this.button9.Location = new System.Drawing.Point(346, 346);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(497, 113);
			this.button9.TabIndex = 8;
			this.button9.Text = "button9";
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// button10
			// 
			this.button10.Location = new System.Drawing.Point(346, 481);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(486, 88);
			this.button10.TabIndex = 9;
			this.button10.Text = "button10";
			this.button10.UseVisualStyleBackColor = true;
			this.button10.Click += new System.EventHandler(this.button10_Click);
			// 
			// button11
			// 
			this.button11.Location = new System.Drawing.Point(335, 599);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(486, 88);
			this.button11.TabIndex = 10;
			this.button11.Text = "extrae info de PIR";
			this.button11.UseVisualStyleBackColor = true;
			this.button11.Click += new System.EventHandler(this.button11_Click);
			// 
			// button13
			// 
			this.button13.Location = new System.Drawing.Point(266, 19);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(210, 50);
			this.button13.TabIndex = 12;
			this.button13.Text = "button13";
			this.button13.UseVisualStyleBackColor = true;
			this.button13.Click += new System.EventHandler(this.button13_Click);
			// 
			// button12
			// 
			this.button12.Location = new System.Drawing.Point(592, 281);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(150, 46);
			this.button12.TabIndex = 13;
			this.button12.Text = "button12";
			this.button12.UseVisualStyleBackColor = true;
			this.button12.Click += new System.EventHandler(this.button12_Click_1);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.button15);
			this.panel1.Controls.Add(this.button4);
			this.panel1.Controls.Add(this.button5);
			this.panel1.Controls.Add(this.button6);
			this.panel1.Controls.Add(this.button7);
			this.panel1.Controls.Add(this.button12);
			this.panel1.Controls.Add(this.button8);
			this.panel1.Controls.Add(this.button13);
			this.panel1.Controls.Add(this.button9);
			this.panel1.Controls.Add(this.button10);
			this.panel1.Controls.Add(this.button11);
			this.panel1.Location = new System.Drawing.Point(1729, 367);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(188, 94);
			this.panel1.TabIndex = 20;
			this.panel1.Visible = false;
			// 
			// button15
			// 
			this.button15.Location = new System.Drawing.Point(-26, 37);
			this.button15.Name = "button15";
			this.button15.Size = new System.Drawing.Size(150, 46);
			this.button15.TabIndex = 34;
			this.button15.Text = "button15";
			this.button15.UseVisualStyleBackColor = true;
			this.button15.Click += new System.EventHandler(this.button15_Click);
			// 
			// button14
			// 
			this.button14.Location = new System.Drawing.Point(1287, 465);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(197, 35);
			this.button14.TabIndex = 33;
			this.button14.Text = "FIR";
			this.button14.UseVisualStyleBackColor = true;
			this.button14.Visible = false;
			this.button14.Click += new System.EventHandler(this.button14_Click);
			// 
			// pictureBoxMagnitud
			// 
			this.pictureBoxMagnitud.Location = new System.Drawing.Point(1760, 502);
			this.pictureBoxMagnitud.Name = "pictureBoxMagnitud";
			this.pictureBoxMagnitud.Size = new System.Drawing.Size(210, 110);
			this.pictureBoxMagnitud.TabIndex = 37;
			this.pictureBoxMagnitud.TabStop = false;
			this.pictureBoxMagnitud.Visible = false;
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.Color.SeaGreen;
			this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel11.Controls.Add(this.panel4);
			this.panel11.Controls.Add(this.TAPS);
			this.panel11.Controls.Add(this.numericUpDownFS);
			this.panel11.Controls.Add(this.label11);
			this.panel11.Controls.Add(this.button34);
			this.panel11.Controls.Add(this.comboBoxSoftwareEntrada);
			this.panel11.Controls.Add(this.label29);
			this.panel11.Controls.Add(this.label30);
			this.panel11.Controls.Add(this.nMaxMag);
			this.panel11.Controls.Add(this.label21);
			this.panel11.Controls.Add(this.nMinMag);
			this.panel11.Controls.Add(this.nMaxPhase);
			this.panel11.Controls.Add(this.label22);
			this.panel11.Controls.Add(this.nMinFase);
			this.panel11.Controls.Add(this.label23);
			this.panel11.Controls.Add(this.label24);
			this.panel11.Location = new System.Drawing.Point(12, 22);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(1958, 212);
			this.panel11.TabIndex = 86;
			this.panel11.Paint += new System.Windows.Forms.PaintEventHandler(this.panel11_Paint);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.numericUpDownFreqMaxima);
			this.panel4.Controls.Add(this.label14);
			this.panel4.Controls.Add(this.label10);
			this.panel4.Controls.Add(this.button3);
			this.panel4.Controls.Add(this.numericUpDownFreqMinima);
			this.panel4.Controls.Add(this.comboBox5);
			this.panel4.Controls.Add(this.label9);
			this.panel4.Controls.Add(this.comboBoxTipoDeExportacion);
			this.panel4.Controls.Add(this.label8);
			this.panel4.Location = new System.Drawing.Point(1225, 15);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(728, 167);
			this.panel4.TabIndex = 103;
			// 
			// numericUpDownFreqMaxima
			// 
			this.numericUpDownFreqMaxima.DecimalPlaces = 2;
			this.numericUpDownFreqMaxima.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUpDownFreqMaxima.Location = new System.Drawing.Point(360, 120);
			this.numericUpDownFreqMaxima.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numericUpDownFreqMaxima.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
			this.numericUpDownFreqMaxima.Name = "numericUpDownFreqMaxima";
			this.numericUpDownFreqMaxima.Size = new System.Drawing.Size(159, 39);
			this.numericUpDownFreqMaxima.TabIndex = 105;
			this.numericUpDownFreqMaxima.Value = new decimal(new int[] {
            16000,
            0,
            0,
            0});
			this.numericUpDownFreqMaxima.ValueChanged += new System.EventHandler(this.numericUpDownFreqMaxima_ValueChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(25, 15);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(101, 32);
			this.label14.TabIndex = 56;
			this.label14.Text = "Window";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(274, 122);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(83, 32);
			this.label10.TabIndex = 106;
			this.label10.Text = "Max F:";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(543, 56);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(172, 43);
			this.button3.TabIndex = 93;
			this.button3.Text = "Export FIR";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click_2);
			// 
			// numericUpDownFreqMinima
			// 
			this.numericUpDownFreqMinima.DecimalPlaces = 2;
			this.numericUpDownFreqMinima.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDownFreqMinima.Location = new System.Drawing.Point(109, 116);
			this.numericUpDownFreqMinima.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numericUpDownFreqMinima.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
			this.numericUpDownFreqMinima.Name = "numericUpDownFreqMinima";
			this.numericUpDownFreqMinima.Size = new System.Drawing.Size(159, 39);
			this.numericUpDownFreqMinima.TabIndex = 103;
			this.numericUpDownFreqMinima.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numericUpDownFreqMinima.ValueChanged += new System.EventHandler(this.numericUpDownFreqMinima_ValueChanged);
			// 
			// comboBox5
			// 
			this.comboBox5.FormattingEnabled = true;
			this.comboBox5.Items.AddRange(new object[] {
            "Hamming",
            "Blackman",
            "Kaiser",
            "Rectangular"});
			this.comboBox5.Location = new System.Drawing.Point(25, 59);
			this.comboBox5.Name = "comboBox5";
			this.comboBox5.Size = new System.Drawing.Size(243, 40);
			this.comboBox5.TabIndex = 94;
			this.comboBox5.Text = "Hamming";
			this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(23, 118);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 32);
			this.label9.TabIndex = 104;
			this.label9.Text = "Min F:";
			// 
			// comboBoxTipoDeExportacion
			// 
			this.comboBoxTipoDeExportacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.comboBoxTipoDeExportacion.FormattingEnabled = true;
			this.comboBoxTipoDeExportacion.Items.AddRange(new object[] {
            "Magnitude",
            "Phase",
            "Mag + Phase"});
			this.comboBoxTipoDeExportacion.Location = new System.Drawing.Point(282, 61);
			this.comboBoxTipoDeExportacion.Name = "comboBoxTipoDeExportacion";
			this.comboBoxTipoDeExportacion.Size = new System.Drawing.Size(236, 40);
			this.comboBoxTipoDeExportacion.TabIndex = 98;
			this.comboBoxTipoDeExportacion.Text = "Mag+Phase";
			this.comboBoxTipoDeExportacion.SelectedIndexChanged += new System.EventHandler(this.comboBoxTipoDeExportacion_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(282, 15);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(203, 32);
			this.label8.TabIndex = 99;
			this.label8.Text = "Export flat FIR for:";
			// 
			// TAPS
			// 
			this.TAPS.Location = new System.Drawing.Point(606, 52);
			this.TAPS.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.TAPS.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
			this.TAPS.Name = "TAPS";
			this.TAPS.Size = new System.Drawing.Size(130, 39);
			this.TAPS.TabIndex = 96;
			this.TAPS.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
			this.TAPS.ValueChanged += new System.EventHandler(this.TAPS_ValueChanged);
			// 
			// numericUpDownFS
			// 
			this.numericUpDownFS.Location = new System.Drawing.Point(606, 108);
			this.numericUpDownFS.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numericUpDownFS.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
			this.numericUpDownFS.Name = "numericUpDownFS";
			this.numericUpDownFS.Size = new System.Drawing.Size(130, 39);
			this.numericUpDownFS.TabIndex = 97;
			this.numericUpDownFS.Value = new decimal(new int[] {
            48000,
            0,
            0,
            0});
			this.numericUpDownFS.ValueChanged += new System.EventHandler(this.numericUpDownFS_ValueChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(232, 62);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(94, 32);
			this.label11.TabIndex = 95;
			this.label11.Text = "Format:";
			// 
			// button34
			// 
			this.button34.Location = new System.Drawing.Point(15, 54);
			this.button34.Name = "button34";
			this.button34.Size = new System.Drawing.Size(190, 44);
			this.button34.TabIndex = 92;
			this.button34.Text = "Import TF";
			this.button34.UseVisualStyleBackColor = true;
			this.button34.Click += new System.EventHandler(this.button34_Click);
			// 
			// comboBoxSoftwareEntrada
			// 
			this.comboBoxSoftwareEntrada.FormattingEnabled = true;
			this.comboBoxSoftwareEntrada.Items.AddRange(new object[] {
            "SMAART ASCII",
            "REW",
            "Rita",
            "ARTA, Sat-live soon"});
			this.comboBoxSoftwareEntrada.Location = new System.Drawing.Point(327, 56);
			this.comboBoxSoftwareEntrada.Name = "comboBoxSoftwareEntrada";
			this.comboBoxSoftwareEntrada.Size = new System.Drawing.Size(189, 40);
			this.comboBoxSoftwareEntrada.TabIndex = 90;
			this.comboBoxSoftwareEntrada.Text = "SMAART ASCII";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(543, 110);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(36, 32);
			this.label29.TabIndex = 86;
			this.label29.Text = "Fs";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(528, 54);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(60, 32);
			this.label30.TabIndex = 87;
			this.label30.Text = "Taps";
			// 
			// nMaxMag
			// 
			this.nMaxMag.Location = new System.Drawing.Point(932, 48);
			this.nMaxMag.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.nMaxMag.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
			this.nMaxMag.Name = "nMaxMag";
			this.nMaxMag.Size = new System.Drawing.Size(130, 39);
			this.nMaxMag.TabIndex = 70;
			this.nMaxMag.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(964, 3);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(62, 32);
			this.label21.TabIndex = 71;
			this.label21.Text = "Mag";
			// 
			// nMinMag
			// 
			this.nMinMag.Location = new System.Drawing.Point(932, 104);
			this.nMinMag.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.nMinMag.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
			this.nMinMag.Name = "nMinMag";
			this.nMinMag.Size = new System.Drawing.Size(130, 39);
			this.nMinMag.TabIndex = 72;
			this.nMinMag.Value = new decimal(new int[] {
            12,
            0,
            0,
            -2147483648});
			// 
			// nMaxPhase
			// 
			this.nMaxPhase.Location = new System.Drawing.Point(1080, 48);
			this.nMaxPhase.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.nMaxPhase.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
			this.nMaxPhase.Name = "nMaxPhase";
			this.nMaxPhase.Size = new System.Drawing.Size(130, 39);
			this.nMaxPhase.TabIndex = 73;
			this.nMaxPhase.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(1102, 3);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(76, 32);
			this.label22.TabIndex = 74;
			this.label22.Text = "Phase";
			// 
			// nMinFase
			// 
			this.nMinFase.Location = new System.Drawing.Point(1080, 104);
			this.nMinFase.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.nMinFase.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
			this.nMinFase.Name = "nMinFase";
			this.nMinFase.Size = new System.Drawing.Size(130, 39);
			this.nMinFase.TabIndex = 75;
			this.nMinFase.Value = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(761, 108);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(158, 32);
			this.label23.TabIndex = 76;
			this.label23.Text = "Min delta(dB)";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(758, 54);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(168, 32);
			this.label24.TabIndex = 77;
			this.label24.Text = "Max delta (dB)";
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.PaleGreen;
			this.panel5.Controls.Add(this.label28);
			this.panel5.Controls.Add(this.numericUpDownPendiente_hpf_PENDIENTE);
			this.panel5.Controls.Add(this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente);
			this.panel5.Controls.Add(this.button33);
			this.panel5.Controls.Add(this.label27);
			this.panel5.Controls.Add(this.numericUpDown5);
			this.panel5.Controls.Add(this.numericUpDown1);
			this.panel5.Controls.Add(this.numericUpDown2);
			this.panel5.Controls.Add(this.button32);
			this.panel5.Controls.Add(this.label26);
			this.panel5.Controls.Add(this.numericUpDown4);
			this.panel5.Controls.Add(this.button31);
			this.panel5.Controls.Add(this.panel8);
			this.panel5.Controls.Add(this.label25);
			this.panel5.Controls.Add(this.numericUpDownHPF);
			this.panel5.Controls.Add(this.button30);
			this.panel5.Controls.Add(this.panel6);
			this.panel5.Controls.Add(this.label12);
			this.panel5.Location = new System.Drawing.Point(1291, 389);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(405, 51);
			this.panel5.TabIndex = 55;
			this.panel5.Visible = false;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(242, 147);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(88, 32);
			this.label28.TabIndex = 77;
			this.label28.Text = "dB/Oct";
			// 
			// numericUpDownPendiente_hpf_PENDIENTE
			// 
			this.numericUpDownPendiente_hpf_PENDIENTE.DecimalPlaces = 1;
			this.numericUpDownPendiente_hpf_PENDIENTE.Location = new System.Drawing.Point(338, 147);
			this.numericUpDownPendiente_hpf_PENDIENTE.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownPendiente_hpf_PENDIENTE.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownPendiente_hpf_PENDIENTE.Name = "numericUpDownPendiente_hpf_PENDIENTE";
			this.numericUpDownPendiente_hpf_PENDIENTE.Size = new System.Drawing.Size(140, 39);
			this.numericUpDownPendiente_hpf_PENDIENTE.TabIndex = 76;
			this.numericUpDownPendiente_hpf_PENDIENTE.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente
			// 
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.DecimalPlaces = 1;
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.Location = new System.Drawing.Point(338, 91);
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.Name = "numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente";
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.Size = new System.Drawing.Size(135, 39);
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.TabIndex = 75;
			this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// button33
			// 
			this.button33.Location = new System.Drawing.Point(19, 87);
			this.button33.Name = "button33";
			this.button33.Size = new System.Drawing.Size(313, 44);
			this.button33.TabIndex = 74;
			this.button33.Text = "Corta bajos con pendiente";
			this.button33.UseVisualStyleBackColor = true;
			this.button33.Click += new System.EventHandler(this.button33_Click);
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(43, 279);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(88, 32);
			this.label27.TabIndex = 73;
			this.label27.Text = "dB/Oct";
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.DecimalPlaces = 1;
			this.numericUpDown5.Location = new System.Drawing.Point(139, 279);
			this.numericUpDown5.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown5.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new System.Drawing.Size(140, 39);
			this.numericUpDown5.TabIndex = 72;
			this.numericUpDown5.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.DecimalPlaces = 1;
			this.numericUpDown1.Location = new System.Drawing.Point(914, 13);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(140, 39);
			this.numericUpDown1.TabIndex = 61;
			this.numericUpDown1.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.DecimalPlaces = 1;
			this.numericUpDown2.Location = new System.Drawing.Point(1072, 3);
			this.numericUpDown2.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown2.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(121, 39);
			this.numericUpDown2.TabIndex = 62;
			// 
			// button32
			// 
			this.button32.Location = new System.Drawing.Point(395, 328);
			this.button32.Name = "button32";
			this.button32.Size = new System.Drawing.Size(140, 44);
			this.button32.TabIndex = 71;
			this.button32.Text = "Export FIR";
			this.button32.UseVisualStyleBackColor = true;
			this.button32.Click += new System.EventHandler(this.button32_Click);
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(352, 224);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(50, 32);
			this.label26.TabIndex = 70;
			this.label26.Text = "LPF";
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.DecimalPlaces = 1;
			this.numericUpDown4.Location = new System.Drawing.Point(424, 222);
			this.numericUpDown4.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown4.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new System.Drawing.Size(140, 39);
			this.numericUpDown4.TabIndex = 69;
			this.numericUpDown4.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// button31
			// 
			this.button31.Location = new System.Drawing.Point(139, 336);
			this.button31.Name = "button31";
			this.button31.Size = new System.Drawing.Size(140, 44);
			this.button31.TabIndex = 68;
			this.button31.Text = "Export FIR";
			this.button31.UseVisualStyleBackColor = true;
			this.button31.Click += new System.EventHandler(this.button31_Click);
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.label1);
			this.panel8.Controls.Add(this.button24);
			this.panel8.Controls.Add(this.label3);
			this.panel8.Controls.Add(this.buttonIDFT);
			this.panel8.Controls.Add(this.numericUpDownFrecuencia5);
			this.panel8.Controls.Add(this.button17);
			this.panel8.Controls.Add(this.panel2);
			this.panel8.Controls.Add(this.numericUpDownFrecuencia1);
			this.panel8.Controls.Add(this.numericUpDownFrecuencia4);
			this.panel8.Controls.Add(this.button18);
			this.panel8.Controls.Add(this.button26);
			this.panel8.Controls.Add(this.button22);
			this.panel8.Controls.Add(this.label7);
			this.panel8.Controls.Add(this.numericUpDownFrecuencia2);
			this.panel8.Controls.Add(this.button25);
			this.panel8.Controls.Add(this.button23);
			this.panel8.Controls.Add(this.numericUpDownFrecuencia3);
			this.panel8.Controls.Add(this.panel3);
			this.panel8.Location = new System.Drawing.Point(872, 49);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(988, 509);
			this.panel8.TabIndex = 67;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(104, 49);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 32);
			this.label1.TabIndex = 15;
			this.label1.Text = "FREQUENCY";
			// 
			// button24
			// 
			this.button24.Location = new System.Drawing.Point(30, 217);
			this.button24.Name = "button24";
			this.button24.Size = new System.Drawing.Size(85, 44);
			this.button24.TabIndex = 57;
			this.button24.Text = "3";
			this.button24.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(731, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(84, 32);
			this.label3.TabIndex = 19;
			this.label3.Text = "PHASE";
			// 
			// buttonIDFT
			// 
			this.buttonIDFT.Location = new System.Drawing.Point(287, 418);
			this.buttonIDFT.Name = "buttonIDFT";
			this.buttonIDFT.Size = new System.Drawing.Size(323, 43);
			this.buttonIDFT.TabIndex = 11;
			this.buttonIDFT.Text = "Get FIR 5 Freq Phase";
			this.buttonIDFT.UseVisualStyleBackColor = true;
			this.buttonIDFT.Click += new System.EventHandler(this.button12_Click);
			// 
			// numericUpDownFrecuencia5
			// 
			this.numericUpDownFrecuencia5.DecimalPlaces = 1;
			this.numericUpDownFrecuencia5.Location = new System.Drawing.Point(136, 347);
			this.numericUpDownFrecuencia5.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFrecuencia5.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFrecuencia5.Name = "numericUpDownFrecuencia5";
			this.numericUpDownFrecuencia5.Size = new System.Drawing.Size(140, 39);
			this.numericUpDownFrecuencia5.TabIndex = 30;
			this.numericUpDownFrecuencia5.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			// 
			// button17
			// 
			this.button17.Font = new System.Drawing.Font("Segoe UI", 10.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button17.Location = new System.Drawing.Point(34, 467);
			this.button17.Name = "button17";
			this.button17.Size = new System.Drawing.Size(917, 51);
			this.button17.TabIndex = 53;
			this.button17.Text = "Get FIR 5 Freq Magnitude + Phase";
			this.button17.UseVisualStyleBackColor = true;
			this.button17.Click += new System.EventHandler(this.button17_Click);
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.numericUpDownFase1);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.numericUpDownSuavizado1);
			this.panel2.Controls.Add(this.numericUpDownSuavizado2);
			this.panel2.Controls.Add(this.numericUpDownFase2);
			this.panel2.Controls.Add(this.numericUpDownFase5);
			this.panel2.Controls.Add(this.numericUpDownSuavizado3);
			this.panel2.Controls.Add(this.numericUpDownSuavizado5);
			this.panel2.Controls.Add(this.numericUpDownFase3);
			this.panel2.Controls.Add(this.numericUpDownSuavizado4);
			this.panel2.Controls.Add(this.numericUpDownFase4);
			this.panel2.Location = new System.Drawing.Point(632, 65);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(315, 347);
			this.panel2.TabIndex = 38;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(27, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 32);
			this.label4.TabIndex = 39;
			this.label4.Text = "Angle";
			// 
			// numericUpDownFase1
			// 
			this.numericUpDownFase1.DecimalPlaces = 1;
			this.numericUpDownFase1.Location = new System.Drawing.Point(27, 51);
			this.numericUpDownFase1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFase1.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFase1.Name = "numericUpDownFase1";
			this.numericUpDownFase1.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownFase1.TabIndex = 18;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(154, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(132, 32);
			this.label2.TabIndex = 17;
			this.label2.Text = "Smoothing";
			// 
			// numericUpDownSuavizado1
			// 
			this.numericUpDownSuavizado1.DecimalPlaces = 1;
			this.numericUpDownSuavizado1.Location = new System.Drawing.Point(154, 51);
			this.numericUpDownSuavizado1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownSuavizado1.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownSuavizado1.Name = "numericUpDownSuavizado1";
			this.numericUpDownSuavizado1.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownSuavizado1.TabIndex = 16;
			this.numericUpDownSuavizado1.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			// 
			// numericUpDownSuavizado2
			// 
			this.numericUpDownSuavizado2.DecimalPlaces = 1;
			this.numericUpDownSuavizado2.Location = new System.Drawing.Point(154, 96);
			this.numericUpDownSuavizado2.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownSuavizado2.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownSuavizado2.Name = "numericUpDownSuavizado2";
			this.numericUpDownSuavizado2.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownSuavizado2.TabIndex = 22;
			this.numericUpDownSuavizado2.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDownSuavizado2.Visible = false;
			// 
			// numericUpDownFase2
			// 
			this.numericUpDownFase2.DecimalPlaces = 1;
			this.numericUpDownFase2.Location = new System.Drawing.Point(27, 96);
			this.numericUpDownFase2.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFase2.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFase2.Name = "numericUpDownFase2";
			this.numericUpDownFase2.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownFase2.TabIndex = 23;
			// 
			// numericUpDownFase5
			// 
			this.numericUpDownFase5.DecimalPlaces = 1;
			this.numericUpDownFase5.Location = new System.Drawing.Point(31, 283);
			this.numericUpDownFase5.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFase5.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFase5.Name = "numericUpDownFase5";
			this.numericUpDownFase5.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownFase5.TabIndex = 32;
			// 
			// numericUpDownSuavizado3
			// 
			this.numericUpDownSuavizado3.DecimalPlaces = 1;
			this.numericUpDownSuavizado3.Location = new System.Drawing.Point(154, 158);
			this.numericUpDownSuavizado3.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownSuavizado3.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownSuavizado3.Name = "numericUpDownSuavizado3";
			this.numericUpDownSuavizado3.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownSuavizado3.TabIndex = 25;
			this.numericUpDownSuavizado3.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDownSuavizado3.Visible = false;
			// 
			// numericUpDownSuavizado5
			// 
			this.numericUpDownSuavizado5.DecimalPlaces = 1;
			this.numericUpDownSuavizado5.Location = new System.Drawing.Point(158, 283);
			this.numericUpDownSuavizado5.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownSuavizado5.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownSuavizado5.Name = "numericUpDownSuavizado5";
			this.numericUpDownSuavizado5.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownSuavizado5.TabIndex = 31;
			this.numericUpDownSuavizado5.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDownSuavizado5.Visible = false;
			// 
			// numericUpDownFase3
			// 
			this.numericUpDownFase3.DecimalPlaces = 1;
			this.numericUpDownFase3.Location = new System.Drawing.Point(27, 158);
			this.numericUpDownFase3.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFase3.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFase3.Name = "numericUpDownFase3";
			this.numericUpDownFase3.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownFase3.TabIndex = 26;
			// 
			// numericUpDownSuavizado4
			// 
			this.numericUpDownSuavizado4.DecimalPlaces = 1;
			this.numericUpDownSuavizado4.Location = new System.Drawing.Point(154, 221);
			this.numericUpDownSuavizado4.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownSuavizado4.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownSuavizado4.Name = "numericUpDownSuavizado4";
			this.numericUpDownSuavizado4.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownSuavizado4.TabIndex = 28;
			this.numericUpDownSuavizado4.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDownSuavizado4.Visible = false;
			// 
			// numericUpDownFase4
			// 
			this.numericUpDownFase4.DecimalPlaces = 1;
			this.numericUpDownFase4.Location = new System.Drawing.Point(27, 221);
			this.numericUpDownFase4.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFase4.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFase4.Name = "numericUpDownFase4";
			this.numericUpDownFase4.Size = new System.Drawing.Size(106, 39);
			this.numericUpDownFase4.TabIndex = 29;
			// 
			// numericUpDownFrecuencia1
			// 
			this.numericUpDownFrecuencia1.DecimalPlaces = 1;
			this.numericUpDownFrecuencia1.Location = new System.Drawing.Point(136, 103);
			this.numericUpDownFrecuencia1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFrecuencia1.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFrecuencia1.Name = "numericUpDownFrecuencia1";
			this.numericUpDownFrecuencia1.Size = new System.Drawing.Size(140, 39);
			this.numericUpDownFrecuencia1.TabIndex = 14;
			this.numericUpDownFrecuencia1.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// numericUpDownFrecuencia4
			// 
			this.numericUpDownFrecuencia4.DecimalPlaces = 1;
			this.numericUpDownFrecuencia4.Location = new System.Drawing.Point(132, 285);
			this.numericUpDownFrecuencia4.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFrecuencia4.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFrecuencia4.Name = "numericUpDownFrecuencia4";
			this.numericUpDownFrecuencia4.Size = new System.Drawing.Size(140, 39);
			this.numericUpDownFrecuencia4.TabIndex = 27;
			this.numericUpDownFrecuencia4.Value = new decimal(new int[] {
            4000,
            0,
            0,
            0});
			// 
			// button18
			// 
			this.button18.Location = new System.Drawing.Point(632, 418);
			this.button18.Name = "button18";
			this.button18.Size = new System.Drawing.Size(325, 43);
			this.button18.TabIndex = 42;
			this.button18.Text = "Get FIR 5 Freq Magnitude";
			this.button18.UseVisualStyleBackColor = true;
			this.button18.Click += new System.EventHandler(this.button18_Click);
			// 
			// button26
			// 
			this.button26.Location = new System.Drawing.Point(30, 342);
			this.button26.Name = "button26";
			this.button26.Size = new System.Drawing.Size(85, 44);
			this.button26.TabIndex = 59;
			this.button26.Text = "5";
			this.button26.UseVisualStyleBackColor = true;
			// 
			// button22
			// 
			this.button22.Location = new System.Drawing.Point(34, 98);
			this.button22.Name = "button22";
			this.button22.Size = new System.Drawing.Size(85, 44);
			this.button22.TabIndex = 55;
			this.button22.Text = "1";
			this.button22.UseVisualStyleBackColor = true;
			this.button22.Click += new System.EventHandler(this.button22_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(502, 12);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(149, 32);
			this.label7.TabIndex = 40;
			this.label7.Text = "MAGNITUDE";
			// 
			// numericUpDownFrecuencia2
			// 
			this.numericUpDownFrecuencia2.DecimalPlaces = 1;
			this.numericUpDownFrecuencia2.Location = new System.Drawing.Point(132, 160);
			this.numericUpDownFrecuencia2.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFrecuencia2.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFrecuencia2.Name = "numericUpDownFrecuencia2";
			this.numericUpDownFrecuencia2.Size = new System.Drawing.Size(140, 39);
			this.numericUpDownFrecuencia2.TabIndex = 21;
			this.numericUpDownFrecuencia2.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// button25
			// 
			this.button25.Location = new System.Drawing.Point(30, 285);
			this.button25.Name = "button25";
			this.button25.Size = new System.Drawing.Size(85, 44);
			this.button25.TabIndex = 58;
			this.button25.Text = "4";
			this.button25.UseVisualStyleBackColor = true;
			// 
			// button23
			// 
			this.button23.Location = new System.Drawing.Point(30, 155);
			this.button23.Name = "button23";
			this.button23.Size = new System.Drawing.Size(85, 44);
			this.button23.TabIndex = 56;
			this.button23.Text = "2";
			this.button23.UseVisualStyleBackColor = true;
			// 
			// numericUpDownFrecuencia3
			// 
			this.numericUpDownFrecuencia3.DecimalPlaces = 1;
			this.numericUpDownFrecuencia3.Location = new System.Drawing.Point(132, 222);
			this.numericUpDownFrecuencia3.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownFrecuencia3.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownFrecuencia3.Name = "numericUpDownFrecuencia3";
			this.numericUpDownFrecuencia3.Size = new System.Drawing.Size(140, 39);
			this.numericUpDownFrecuencia3.TabIndex = 24;
			this.numericUpDownFrecuencia3.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.numericUpDownMag1);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.numericUpDownSmoothing);
			this.panel3.Controls.Add(this.numericUpDown3);
			this.panel3.Controls.Add(this.numericUpDownMag2);
			this.panel3.Controls.Add(this.numericUpDownMag5);
			this.panel3.Controls.Add(this.numericUpDown6);
			this.panel3.Controls.Add(this.numericUpDown7);
			this.panel3.Controls.Add(this.numericUpDownMag3);
			this.panel3.Controls.Add(this.numericUpDown9);
			this.panel3.Controls.Add(this.numericUpDownMag4);
			this.panel3.Location = new System.Drawing.Point(282, 65);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(328, 347);
			this.panel3.TabIndex = 41;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(27, -3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 32);
			this.label5.TabIndex = 39;
			this.label5.Text = "Mag(dB)";
			// 
			// numericUpDownMag1
			// 
			this.numericUpDownMag1.DecimalPlaces = 1;
			this.numericUpDownMag1.Location = new System.Drawing.Point(27, 36);
			this.numericUpDownMag1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownMag1.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownMag1.Name = "numericUpDownMag1";
			this.numericUpDownMag1.Size = new System.Drawing.Size(121, 39);
			this.numericUpDownMag1.TabIndex = 18;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(170, -1);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(132, 32);
			this.label6.TabIndex = 17;
			this.label6.Text = "Smoothing";
			this.label6.Visible = false;
			// 
			// numericUpDownSmoothing
			// 
			this.numericUpDownSmoothing.DecimalPlaces = 1;
			this.numericUpDownSmoothing.Location = new System.Drawing.Point(180, 37);
			this.numericUpDownSmoothing.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownSmoothing.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownSmoothing.Name = "numericUpDownSmoothing";
			this.numericUpDownSmoothing.Size = new System.Drawing.Size(99, 39);
			this.numericUpDownSmoothing.TabIndex = 16;
			this.numericUpDownSmoothing.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDownSmoothing.Visible = false;
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.DecimalPlaces = 1;
			this.numericUpDown3.Location = new System.Drawing.Point(180, 96);
			this.numericUpDown3.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown3.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(99, 39);
			this.numericUpDown3.TabIndex = 22;
			this.numericUpDown3.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDown3.Visible = false;
			// 
			// numericUpDownMag2
			// 
			this.numericUpDownMag2.DecimalPlaces = 1;
			this.numericUpDownMag2.Location = new System.Drawing.Point(27, 96);
			this.numericUpDownMag2.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownMag2.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownMag2.Name = "numericUpDownMag2";
			this.numericUpDownMag2.Size = new System.Drawing.Size(121, 39);
			this.numericUpDownMag2.TabIndex = 23;
			// 
			// numericUpDownMag5
			// 
			this.numericUpDownMag5.DecimalPlaces = 1;
			this.numericUpDownMag5.Location = new System.Drawing.Point(31, 283);
			this.numericUpDownMag5.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownMag5.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownMag5.Name = "numericUpDownMag5";
			this.numericUpDownMag5.Size = new System.Drawing.Size(121, 39);
			this.numericUpDownMag5.TabIndex = 32;
			// 
			// numericUpDown6
			// 
			this.numericUpDown6.DecimalPlaces = 1;
			this.numericUpDown6.Location = new System.Drawing.Point(180, 158);
			this.numericUpDown6.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown6.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown6.Name = "numericUpDown6";
			this.numericUpDown6.Size = new System.Drawing.Size(99, 39);
			this.numericUpDown6.TabIndex = 25;
			this.numericUpDown6.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDown6.Visible = false;
			// 
			// numericUpDown7
			// 
			this.numericUpDown7.DecimalPlaces = 1;
			this.numericUpDown7.Location = new System.Drawing.Point(184, 283);
			this.numericUpDown7.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown7.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown7.Name = "numericUpDown7";
			this.numericUpDown7.Size = new System.Drawing.Size(99, 39);
			this.numericUpDown7.TabIndex = 31;
			this.numericUpDown7.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDown7.Visible = false;
			// 
			// numericUpDownMag3
			// 
			this.numericUpDownMag3.DecimalPlaces = 1;
			this.numericUpDownMag3.Location = new System.Drawing.Point(27, 158);
			this.numericUpDownMag3.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownMag3.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownMag3.Name = "numericUpDownMag3";
			this.numericUpDownMag3.Size = new System.Drawing.Size(121, 39);
			this.numericUpDownMag3.TabIndex = 26;
			// 
			// numericUpDown9
			// 
			this.numericUpDown9.DecimalPlaces = 1;
			this.numericUpDown9.Location = new System.Drawing.Point(180, 221);
			this.numericUpDown9.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDown9.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDown9.Name = "numericUpDown9";
			this.numericUpDown9.Size = new System.Drawing.Size(99, 39);
			this.numericUpDown9.TabIndex = 28;
			this.numericUpDown9.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDown9.Visible = false;
			// 
			// numericUpDownMag4
			// 
			this.numericUpDownMag4.DecimalPlaces = 1;
			this.numericUpDownMag4.Location = new System.Drawing.Point(27, 221);
			this.numericUpDownMag4.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownMag4.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownMag4.Name = "numericUpDownMag4";
			this.numericUpDownMag4.Size = new System.Drawing.Size(121, 39);
			this.numericUpDownMag4.TabIndex = 29;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(43, 229);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(56, 32);
			this.label25.TabIndex = 66;
			this.label25.Text = "HPF";
			// 
			// numericUpDownHPF
			// 
			this.numericUpDownHPF.DecimalPlaces = 1;
			this.numericUpDownHPF.Location = new System.Drawing.Point(139, 229);
			this.numericUpDownHPF.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownHPF.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.numericUpDownHPF.Name = "numericUpDownHPF";
			this.numericUpDownHPF.Size = new System.Drawing.Size(140, 39);
			this.numericUpDownHPF.TabIndex = 65;
			this.numericUpDownHPF.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			// 
			// button30
			// 
			this.button30.Location = new System.Drawing.Point(1878, 28);
			this.button30.Name = "button30";
			this.button30.Size = new System.Drawing.Size(280, 44);
			this.button30.TabIndex = 64;
			this.button30.Text = "Export FIR";
			this.button30.UseVisualStyleBackColor = true;
			this.button30.Click += new System.EventHandler(this.button30_Click);
			// 
			// panel6
			// 
			this.panel6.AutoScroll = true;
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel6.Controls.Add(this.button29);
			this.panel6.Location = new System.Drawing.Point(654, 14);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(201, 405);
			this.panel6.TabIndex = 60;
			// 
			// button29
			// 
			this.button29.Location = new System.Drawing.Point(-165, 52);
			this.button29.Name = "button29";
			this.button29.Size = new System.Drawing.Size(421, 44);
			this.button29.TabIndex = 63;
			this.button29.Text = "Update Impulse";
			this.button29.UseVisualStyleBackColor = true;
			this.button29.Click += new System.EventHandler(this.button29_Click);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Segoe UI Black", 10.875F, System.Drawing.FontStyle.Bold);
			this.label12.Location = new System.Drawing.Point(31, 14);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(311, 40);
			this.label12.TabIndex = 54;
			this.label12.Text = "Mag Phase Equalizer";
			// 
			// button21
			// 
			this.button21.Location = new System.Drawing.Point(1760, 610);
			this.button21.Name = "button21";
			this.button21.Size = new System.Drawing.Size(94, 46);
			this.button21.TabIndex = 57;
			this.button21.Text = "iDFT FIR";
			this.button21.UseVisualStyleBackColor = true;
			this.button21.Visible = false;
			// 
			// textBoxmag2
			// 
			this.textBoxmag2.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.textBoxmag2.Location = new System.Drawing.Point(351, 767);
			this.textBoxmag2.Name = "textBoxmag2";
			this.textBoxmag2.Size = new System.Drawing.Size(139, 39);
			this.textBoxmag2.TabIndex = 59;
			// 
			// textboxfase2
			// 
			this.textboxfase2.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.textboxfase2.Location = new System.Drawing.Point(603, 767);
			this.textboxfase2.Name = "textboxfase2";
			this.textboxfase2.Size = new System.Drawing.Size(139, 39);
			this.textboxfase2.TabIndex = 60;
			// 
			// textBoxFaseMemoria
			// 
			this.textBoxFaseMemoria.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.textBoxFaseMemoria.Location = new System.Drawing.Point(1831, 774);
			this.textBoxFaseMemoria.Name = "textBoxFaseMemoria";
			this.textBoxFaseMemoria.Size = new System.Drawing.Size(139, 39);
			this.textBoxFaseMemoria.TabIndex = 66;
			// 
			// pictureBoxRespuestas
			// 
			this.pictureBoxRespuestas.BackColor = System.Drawing.Color.Black;
			this.pictureBoxRespuestas.Location = new System.Drawing.Point(12, 252);
			this.pictureBoxRespuestas.Name = "pictureBoxRespuestas";
			this.pictureBoxRespuestas.Size = new System.Drawing.Size(1958, 481);
			this.pictureBoxRespuestas.TabIndex = 43;
			this.pictureBoxRespuestas.TabStop = false;
			this.pictureBoxRespuestas.Click += new System.EventHandler(this.pictureBoxRespuestas_Click);
			this.pictureBoxRespuestas.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxRespuestas_Paint);
			this.pictureBoxRespuestas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRespuestas_MouseMove);
			// 
			// textBoxFreq2
			// 
			this.textBoxFreq2.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.textBoxFreq2.Location = new System.Drawing.Point(90, 767);
			this.textBoxFreq2.Name = "textBoxFreq2";
			this.textBoxFreq2.Size = new System.Drawing.Size(139, 39);
			this.textBoxFreq2.TabIndex = 58;
			// 
			// textBoxMagMemoria
			// 
			this.textBoxMagMemoria.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.textBoxMagMemoria.Location = new System.Drawing.Point(1584, 771);
			this.textBoxMagMemoria.Name = "textBoxMagMemoria";
			this.textBoxMagMemoria.Size = new System.Drawing.Size(139, 39);
			this.textBoxMagMemoria.TabIndex = 65;
			// 
			// textBoxFrecuencia3
			// 
			this.textBoxFrecuencia3.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.textBoxFrecuencia3.Location = new System.Drawing.Point(1323, 768);
			this.textBoxFrecuencia3.Name = "textBoxFrecuencia3";
			this.textBoxFrecuencia3.Size = new System.Drawing.Size(139, 39);
			this.textBoxFrecuencia3.TabIndex = 64;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(235, 770);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(104, 32);
			this.label13.TabIndex = 88;
			this.label13.Text = "Mag(dB)";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(505, 767);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(92, 32);
			this.label31.TabIndex = 89;
			this.label31.Text = "Phase °";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(12, 771);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(66, 32);
			this.label32.TabIndex = 90;
			this.label32.Text = "Freq:";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(1251, 775);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(66, 32);
			this.label33.TabIndex = 93;
			this.label33.Text = "Freq:";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(1729, 774);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(92, 32);
			this.label34.TabIndex = 92;
			this.label34.Text = "Phase °";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(1468, 774);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(104, 32);
			this.label35.TabIndex = 91;
			this.label35.Text = "Mag(dB)";
			// 
			// pictureBoxIxvolixSaluda
			// 
			this.pictureBoxIxvolixSaluda.Image = global::dalreBex.Properties.Resources.logo_negro_ixvolix;
			this.pictureBoxIxvolixSaluda.Location = new System.Drawing.Point(906, 261);
			this.pictureBoxIxvolixSaluda.Name = "pictureBoxIxvolixSaluda";
			this.pictureBoxIxvolixSaluda.Size = new System.Drawing.Size(274, 273);
			this.pictureBoxIxvolixSaluda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxIxvolixSaluda.TabIndex = 98;
			this.pictureBoxIxvolixSaluda.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::dalreBex.Properties.Resources.logo_negro_ixvolix;
			this.pictureBox1.Location = new System.Drawing.Point(8, 15);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(274, 273);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 99;
			this.pictureBox1.TabStop = false;
			// 
			// button16
			// 
			this.button16.Location = new System.Drawing.Point(8, 304);
			this.button16.Name = "button16";
			this.button16.Size = new System.Drawing.Size(270, 55);
			this.button16.TabIndex = 100;
			this.button16.Text = "Ixvolix Research";
			this.button16.UseVisualStyleBackColor = true;
			this.button16.Click += new System.EventHandler(this.button16_Click_2);
			// 
			// button19
			// 
			this.button19.Location = new System.Drawing.Point(8, 373);
			this.button19.Name = "button19";
			this.button19.Size = new System.Drawing.Size(270, 44);
			this.button19.TabIndex = 101;
			this.button19.Text = "About";
			this.button19.UseVisualStyleBackColor = true;
			this.button19.Click += new System.EventHandler(this.button19_Click_1);
			// 
			// panelDerecho
			// 
			this.panelDerecho.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDerecho.Controls.Add(this.pictureBox1);
			this.panelDerecho.Controls.Add(this.button19);
			this.panelDerecho.Controls.Add(this.button16);
			this.panelDerecho.Location = new System.Drawing.Point(1986, 22);
			this.panelDerecho.Name = "panelDerecho";
			this.panelDerecho.Size = new System.Drawing.Size(272, 438);
			this.panelDerecho.TabIndex = 102;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.SeaGreen;
			this.ClientSize = new System.Drawing.Size(2270, 857);
			this.Controls.Add(this.panelDerecho);
			this.Controls.Add(this.pictureBoxIxvolixSaluda);
			this.Controls.Add(this.panel11);
			this.Controls.Add(this.label33);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.button21);
			this.Controls.Add(this.label34);
			this.Controls.Add(this.label35);
			this.Controls.Add(this.button14);
			this.Controls.Add(this.label32);
			this.Controls.Add(this.label31);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.textBoxmag2);
			this.Controls.Add(this.textboxfase2);
			this.Controls.Add(this.textBoxFaseMemoria);
			this.Controls.Add(this.pictureBoxMagnitud);
			this.Controls.Add(this.textBoxFreq2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pictureBoxRespuestas);
			this.Controls.Add(this.textBoxMagMemoria);
			this.Controls.Add(this.textBoxFrecuencia3);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(6);
			this.Name = "Form1";
			this.Text = "A FIR MATE";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMagnitud)).EndInit();
			this.panel11.ResumeLayout(false);
			this.panel11.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreqMaxima)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreqMinima)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TAPS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nMaxMag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nMinMag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nMaxPhase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nMinFase)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPendiente_hpf_PENDIENTE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FRECUENCIA_corta_bajos_con_Pendiente)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia5)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSuavizado4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFase4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrecuencia3)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSmoothing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMag4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHPF)).EndInit();
			this.panel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRespuestas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIxvolixSaluda)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelDerecho.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
