namespace CargaArchivosVelbenia
{
    partial class Principal
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Principal));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.archivoTabControl = new System.Windows.Forms.TabControl();
            this.certificadoTabPage = new System.Windows.Forms.TabPage();
            this.certificadoDataGridView = new System.Windows.Forms.DataGridView();
            this.productosXCertificadoTabPage = new System.Windows.Forms.TabPage();
            this.productosXCertificadodataGridView = new System.Windows.Forms.DataGridView();
            this.productosXExportadorTabPage = new System.Windows.Forms.TabPage();
            this.productosXExportadordataGridView = new System.Windows.Forms.DataGridView();
            this.errorestabPage = new System.Windows.Forms.TabPage();
            this.erroresDataGridView = new System.Windows.Forms.DataGridView();
            this.cERTIFICADOFITOSANITARIOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.certificadoDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buscarArchivoButton = new System.Windows.Forms.Button();
            this.rutaArchivoTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.enviarButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.empresaLabel = new System.Windows.Forms.Label();
            this.saldoLabel = new System.Windows.Forms.Label();
            this.marcarRadioButton = new System.Windows.Forms.RadioButton();
            this.quitarRadioButton = new System.Windows.Forms.RadioButton();
            this.lblFv = new System.Windows.Forms.Label();
            this.dtPFv = new System.Windows.Forms.DateTimePicker();
            this.btnC = new System.Windows.Forms.Button();
            this.Usua = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.archivoTabControl.SuspendLayout();
            this.certificadoTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.certificadoDataGridView)).BeginInit();
            this.productosXCertificadoTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productosXCertificadodataGridView)).BeginInit();
            this.productosXExportadorTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productosXExportadordataGridView)).BeginInit();
            this.errorestabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erroresDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTIFICADOFITOSANITARIOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.certificadoDataSetBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Archivos Excel|*.xls";
            this.openFileDialog1.Title = "Velbenia - buscar archivo Excel";
            // 
            // archivoTabControl
            // 
            this.archivoTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.archivoTabControl.Controls.Add(this.certificadoTabPage);
            this.archivoTabControl.Controls.Add(this.productosXCertificadoTabPage);
            this.archivoTabControl.Controls.Add(this.productosXExportadorTabPage);
            this.archivoTabControl.Controls.Add(this.errorestabPage);
            this.archivoTabControl.Location = new System.Drawing.Point(0, 129);
            this.archivoTabControl.Name = "archivoTabControl";
            this.archivoTabControl.SelectedIndex = 0;
            this.archivoTabControl.Size = new System.Drawing.Size(651, 390);
            this.archivoTabControl.TabIndex = 11;
            // 
            // certificadoTabPage
            // 
            this.certificadoTabPage.Controls.Add(this.certificadoDataGridView);
            this.certificadoTabPage.Location = new System.Drawing.Point(4, 22);
            this.certificadoTabPage.Name = "certificadoTabPage";
            this.certificadoTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.certificadoTabPage.Size = new System.Drawing.Size(643, 364);
            this.certificadoTabPage.TabIndex = 0;
            this.certificadoTabPage.Text = "CERTIFICADOS";
            this.certificadoTabPage.UseVisualStyleBackColor = true;
            // 
            // certificadoDataGridView
            // 
            this.certificadoDataGridView.AllowUserToAddRows = false;
            this.certificadoDataGridView.AllowUserToDeleteRows = false;
            this.certificadoDataGridView.AllowUserToResizeRows = false;
            this.certificadoDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.certificadoDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.certificadoDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.certificadoDataGridView.Location = new System.Drawing.Point(3, 3);
            this.certificadoDataGridView.MultiSelect = false;
            this.certificadoDataGridView.Name = "certificadoDataGridView";
            this.certificadoDataGridView.ShowCellErrors = false;
            this.certificadoDataGridView.ShowCellToolTips = false;
            this.certificadoDataGridView.ShowEditingIcon = false;
            this.certificadoDataGridView.Size = new System.Drawing.Size(637, 358);
            this.certificadoDataGridView.TabIndex = 11;
            // 
            // productosXCertificadoTabPage
            // 
            this.productosXCertificadoTabPage.Controls.Add(this.productosXCertificadodataGridView);
            this.productosXCertificadoTabPage.Location = new System.Drawing.Point(4, 22);
            this.productosXCertificadoTabPage.Name = "productosXCertificadoTabPage";
            this.productosXCertificadoTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.productosXCertificadoTabPage.Size = new System.Drawing.Size(643, 364);
            this.productosXCertificadoTabPage.TabIndex = 1;
            this.productosXCertificadoTabPage.Text = "PRODUCTOS POR CERTIFICADO";
            this.productosXCertificadoTabPage.UseVisualStyleBackColor = true;
            // 
            // productosXCertificadodataGridView
            // 
            this.productosXCertificadodataGridView.AllowUserToAddRows = false;
            this.productosXCertificadodataGridView.AllowUserToDeleteRows = false;
            this.productosXCertificadodataGridView.AllowUserToOrderColumns = true;
            this.productosXCertificadodataGridView.AllowUserToResizeRows = false;
            this.productosXCertificadodataGridView.BackgroundColor = System.Drawing.Color.White;
            this.productosXCertificadodataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.productosXCertificadodataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productosXCertificadodataGridView.Location = new System.Drawing.Point(3, 3);
            this.productosXCertificadodataGridView.MultiSelect = false;
            this.productosXCertificadodataGridView.Name = "productosXCertificadodataGridView";
            this.productosXCertificadodataGridView.ReadOnly = true;
            this.productosXCertificadodataGridView.Size = new System.Drawing.Size(637, 358);
            this.productosXCertificadodataGridView.TabIndex = 12;
            // 
            // productosXExportadorTabPage
            // 
            this.productosXExportadorTabPage.Controls.Add(this.productosXExportadordataGridView);
            this.productosXExportadorTabPage.Location = new System.Drawing.Point(4, 22);
            this.productosXExportadorTabPage.Name = "productosXExportadorTabPage";
            this.productosXExportadorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.productosXExportadorTabPage.Size = new System.Drawing.Size(643, 364);
            this.productosXExportadorTabPage.TabIndex = 2;
            this.productosXExportadorTabPage.Text = "PRODUCTOS POR EXPORTADOR";
            this.productosXExportadorTabPage.UseVisualStyleBackColor = true;
            // 
            // productosXExportadordataGridView
            // 
            this.productosXExportadordataGridView.AllowUserToAddRows = false;
            this.productosXExportadordataGridView.AllowUserToDeleteRows = false;
            this.productosXExportadordataGridView.AllowUserToOrderColumns = true;
            this.productosXExportadordataGridView.AllowUserToResizeRows = false;
            this.productosXExportadordataGridView.BackgroundColor = System.Drawing.Color.White;
            this.productosXExportadordataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.productosXExportadordataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productosXExportadordataGridView.Location = new System.Drawing.Point(3, 3);
            this.productosXExportadordataGridView.MultiSelect = false;
            this.productosXExportadordataGridView.Name = "productosXExportadordataGridView";
            this.productosXExportadordataGridView.ReadOnly = true;
            this.productosXExportadordataGridView.Size = new System.Drawing.Size(637, 358);
            this.productosXExportadordataGridView.TabIndex = 12;
            // 
            // errorestabPage
            // 
            this.errorestabPage.BackColor = System.Drawing.Color.Transparent;
            this.errorestabPage.Controls.Add(this.erroresDataGridView);
            this.errorestabPage.Location = new System.Drawing.Point(4, 22);
            this.errorestabPage.Name = "errorestabPage";
            this.errorestabPage.Size = new System.Drawing.Size(643, 364);
            this.errorestabPage.TabIndex = 3;
            this.errorestabPage.Text = "LISTADO DE ERRORES EN DATOS";
            this.errorestabPage.UseVisualStyleBackColor = true;
            // 
            // erroresDataGridView
            // 
            this.erroresDataGridView.AllowUserToAddRows = false;
            this.erroresDataGridView.AllowUserToDeleteRows = false;
            this.erroresDataGridView.AllowUserToResizeRows = false;
            this.erroresDataGridView.BackgroundColor = System.Drawing.SystemColors.Info;
            this.erroresDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.erroresDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.erroresDataGridView.Location = new System.Drawing.Point(0, 0);
            this.erroresDataGridView.MultiSelect = false;
            this.erroresDataGridView.Name = "erroresDataGridView";
            this.erroresDataGridView.ShowEditingIcon = false;
            this.erroresDataGridView.Size = new System.Drawing.Size(643, 364);
            this.erroresDataGridView.TabIndex = 12;
            // 
            // cERTIFICADOFITOSANITARIOBindingSource
            // 
            this.cERTIFICADOFITOSANITARIOBindingSource.DataMember = "CERTIFICADOFITOSANITARIO";
            this.cERTIFICADOFITOSANITARIOBindingSource.DataSource = this.certificadoDataSetBindingSource;
            // 
            // certificadoDataSetBindingSource
            // 
            this.certificadoDataSetBindingSource.DataSource = typeof(CargaArchivosVelbenia.VelbeniaServicioWeb.CertificadoDataSet);
            this.certificadoDataSetBindingSource.Position = 0;
            // 
            // buscarArchivoButton
            // 
            this.buscarArchivoButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buscarArchivoButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buscarArchivoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buscarArchivoButton.Location = new System.Drawing.Point(554, 49);
            this.buscarArchivoButton.Name = "buscarArchivoButton";
            this.buscarArchivoButton.Size = new System.Drawing.Size(85, 23);
            this.buscarArchivoButton.TabIndex = 6;
            this.buscarArchivoButton.Text = "Examinar...";
            this.buscarArchivoButton.UseVisualStyleBackColor = false;
            this.buscarArchivoButton.Click += new System.EventHandler(this.buscarArchivoButton_Click);
            // 
            // rutaArchivoTextBox
            // 
            this.rutaArchivoTextBox.Location = new System.Drawing.Point(152, 51);
            this.rutaArchivoTextBox.Name = "rutaArchivoTextBox";
            this.rutaArchivoTextBox.Size = new System.Drawing.Size(396, 21);
            this.rutaArchivoTextBox.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Seleccione el archivo a subir:";
            // 
            // enviarButton
            // 
            this.enviarButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.enviarButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.enviarButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.enviarButton.Image = global::CargaArchivosVelbenia.Properties.Resources.server_client;
            this.enviarButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.enviarButton.Location = new System.Drawing.Point(449, 79);
            this.enviarButton.Name = "enviarButton";
            this.enviarButton.Size = new System.Drawing.Size(190, 23);
            this.enviarButton.TabIndex = 9;
            this.enviarButton.Text = "Enviar archivo AGROCALIDAD";
            this.enviarButton.UseVisualStyleBackColor = false;
            this.enviarButton.Click += new System.EventHandler(this.enviarButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Campos con error:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Info;
            this.label3.Location = new System.Drawing.Point(108, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "                          ";
            // 
            // empresaLabel
            // 
            this.empresaLabel.AutoSize = true;
            this.empresaLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.empresaLabel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.empresaLabel.Location = new System.Drawing.Point(0, 0);
            this.empresaLabel.Name = "empresaLabel";
            this.empresaLabel.Size = new System.Drawing.Size(102, 23);
            this.empresaLabel.TabIndex = 14;
            this.empresaLabel.Text = "EMPRESA";
            // 
            // saldoLabel
            // 
            this.saldoLabel.AutoSize = true;
            this.saldoLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.saldoLabel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saldoLabel.Location = new System.Drawing.Point(0, 23);
            this.saldoLabel.Name = "saldoLabel";
            this.saldoLabel.Size = new System.Drawing.Size(75, 23);
            this.saldoLabel.TabIndex = 15;
            this.saldoLabel.Text = "SALDO";
            // 
            // marcarRadioButton
            // 
            this.marcarRadioButton.AutoSize = true;
            this.marcarRadioButton.Checked = true;
            this.marcarRadioButton.Location = new System.Drawing.Point(199, 83);
            this.marcarRadioButton.Name = "marcarRadioButton";
            this.marcarRadioButton.Size = new System.Drawing.Size(90, 17);
            this.marcarRadioButton.TabIndex = 16;
            this.marcarRadioButton.TabStop = true;
            this.marcarRadioButton.Text = "Marcar Todos";
            this.marcarRadioButton.UseVisualStyleBackColor = true;
            this.marcarRadioButton.CheckedChanged += new System.EventHandler(this.marcarRadioButton_CheckedChanged);
            // 
            // quitarRadioButton
            // 
            this.quitarRadioButton.AutoSize = true;
            this.quitarRadioButton.Location = new System.Drawing.Point(292, 83);
            this.quitarRadioButton.Name = "quitarRadioButton";
            this.quitarRadioButton.Size = new System.Drawing.Size(87, 17);
            this.quitarRadioButton.TabIndex = 17;
            this.quitarRadioButton.Text = "Quitar Todos";
            this.quitarRadioButton.UseVisualStyleBackColor = true;
            this.quitarRadioButton.CheckedChanged += new System.EventHandler(this.quitarRadioButton_CheckedChanged);
            // 
            // lblFv
            // 
            this.lblFv.AutoSize = true;
            this.lblFv.Location = new System.Drawing.Point(18, 108);
            this.lblFv.Name = "lblFv";
            this.lblFv.Size = new System.Drawing.Size(84, 13);
            this.lblFv.TabIndex = 18;
            this.lblFv.Text = "Fecha de Vuelo:";
            // 
            // dtPFv
            // 
            this.dtPFv.Location = new System.Drawing.Point(108, 108);
            this.dtPFv.Name = "dtPFv";
            this.dtPFv.Size = new System.Drawing.Size(207, 21);
            this.dtPFv.TabIndex = 19;
            // 
            // btnC
            // 
            this.btnC.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnC.Location = new System.Drawing.Point(564, 106);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(75, 23);
            this.btnC.TabIndex = 20;
            this.btnC.Text = "Salir";
            this.btnC.UseVisualStyleBackColor = false;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // Usua
            // 
            this.Usua.AutoSize = true;
            this.Usua.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Usua.ForeColor = System.Drawing.Color.White;
            this.Usua.Location = new System.Drawing.Point(405, 28);
            this.Usua.Name = "Usua";
            this.Usua.Size = new System.Drawing.Size(43, 14);
            this.Usua.TabIndex = 21;
            this.Usua.Text = "label4";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(346, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Usuario:";
            // 
            // Principal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.ClientSize = new System.Drawing.Size(651, 487);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Usua);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.dtPFv);
            this.Controls.Add(this.lblFv);
            this.Controls.Add(this.quitarRadioButton);
            this.Controls.Add(this.marcarRadioButton);
            this.Controls.Add(this.saldoLabel);
            this.Controls.Add(this.empresaLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.archivoTabControl);
            this.Controls.Add(this.enviarButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rutaArchivoTextBox);
            this.Controls.Add(this.buscarArchivoButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Principal";
            this.Text = "Envío de archivos";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Principal_FormClosed);
            this.Load += new System.EventHandler(this.Principal_Load);
            this.archivoTabControl.ResumeLayout(false);
            this.certificadoTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.certificadoDataGridView)).EndInit();
            this.productosXCertificadoTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.productosXCertificadodataGridView)).EndInit();
            this.productosXExportadorTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.productosXExportadordataGridView)).EndInit();
            this.errorestabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.erroresDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTIFICADOFITOSANITARIOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.certificadoDataSetBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TabControl archivoTabControl;
        private System.Windows.Forms.TabPage certificadoTabPage;
        private System.Windows.Forms.DataGridView certificadoDataGridView;
        private System.Windows.Forms.TabPage productosXCertificadoTabPage;
        private System.Windows.Forms.TabPage productosXExportadorTabPage;
        private System.Windows.Forms.DataGridView productosXCertificadodataGridView;
        private System.Windows.Forms.DataGridView productosXExportadordataGridView;
        private System.Windows.Forms.Button buscarArchivoButton;
        private System.Windows.Forms.TextBox rutaArchivoTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button enviarButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage errorestabPage;
        private System.Windows.Forms.DataGridView erroresDataGridView;
        private System.Windows.Forms.Label empresaLabel;
        private System.Windows.Forms.Label saldoLabel;
        private System.Windows.Forms.RadioButton marcarRadioButton;
        private System.Windows.Forms.RadioButton quitarRadioButton;
        private System.Windows.Forms.BindingSource cERTIFICADOFITOSANITARIOBindingSource;
        private System.Windows.Forms.BindingSource certificadoDataSetBindingSource;
        private System.Windows.Forms.Label lblFv;
        private System.Windows.Forms.DateTimePicker dtPFv;
        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Label Usua;
        private System.Windows.Forms.Label label4;
    }
}
