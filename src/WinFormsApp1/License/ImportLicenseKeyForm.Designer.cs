namespace WinFormsApp1.License;

partial class ImportLicenseKeyForm
{
    private System.ComponentModel.IContainer components = null;
    private Label lblDescription;
    private TextBox txtLicenseKey;
    private Button btnValidateKey;
    private Button btnClose;

    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        lblDescription = new Label();
        txtLicenseKey = new TextBox();
        btnValidateKey = new Button();
        btnClose = new Button();
        SuspendLayout();
        //
        // lblDescription
        //
        lblDescription.AutoSize = true;
        lblDescription.ForeColor = Color.Black;
        lblDescription.Location = new Point(11, 7);
        lblDescription.Name = "lblDescription";
        lblDescription.Size = new Size(12, 15);
        lblDescription.TabIndex = 0;
        lblDescription.Text = "_";
        //
        // txtLicenseKey
        //
        txtLicenseKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtLicenseKey.BackColor = Color.White;
        txtLicenseKey.ForeColor = Color.Black;
        txtLicenseKey.Location = new Point(11, 24);
        txtLicenseKey.Margin = new Padding(3, 2, 3, 2);
        txtLicenseKey.Multiline = true;
        txtLicenseKey.Name = "txtLicenseKey";
        txtLicenseKey.Size = new Size(389, 94);
        txtLicenseKey.TabIndex = 1;
        txtLicenseKey.TextChanged += txtLicenseKey_TextChanged;
        //
        // btnValidateKey
        //
        btnValidateKey.Enabled = false;
        btnValidateKey.ForeColor = Color.Black;
        btnValidateKey.Location = new Point(11, 123);
        btnValidateKey.Margin = new Padding(3, 2, 3, 2);
        btnValidateKey.Name = "btnValidateKey";
        btnValidateKey.Size = new Size(131, 22);
        btnValidateKey.TabIndex = 2;
        btnValidateKey.Text = "Enter key";
        btnValidateKey.UseVisualStyleBackColor = true;
        btnValidateKey.Click += btnValidateKey_Click;
        //
        // btnClose
        //
        btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnClose.ForeColor = Color.Black;
        btnClose.Location = new Point(269, 123);
        btnClose.Margin = new Padding(3, 2, 3, 2);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(131, 22);
        btnClose.TabIndex = 3;
        btnClose.Text = "Close";
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += btnClose_Click;
        //
        // ImportLicenseKeyForm
        //
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.WhiteSmoke;
        ClientSize = new Size(415, 154);
        ControlBox = false;
        Controls.Add(btnClose);
        Controls.Add(btnValidateKey);
        Controls.Add(txtLicenseKey);
        Controls.Add(lblDescription);
        Margin = new Padding(3, 2, 3, 2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ImportLicenseKeyForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Enter Your License Key";
        TopMost = true;
        ResumeLayout(false);
        PerformLayout();
    }
}
