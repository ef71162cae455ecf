namespace MimamoriSenseSettingApp
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.portSelectBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.dgvSettings = new System.Windows.Forms.DataGridView();
            this.ColumnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSerialNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMelody = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnEraseChkBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.受信機の送信機登録設定を初期化するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.送信機の設定内容をファイルに保存するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.送信機の設定内容をファイルから読込むToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.使用マニュアルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.バージョン情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnErase = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // portSelectBox
            // 
            this.portSelectBox.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.portSelectBox.FormattingEnabled = true;
            this.portSelectBox.Location = new System.Drawing.Point(818, 82);
            this.portSelectBox.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.portSelectBox.Name = "portSelectBox";
            this.portSelectBox.Size = new System.Drawing.Size(128, 28);
            this.portSelectBox.TabIndex = 0;
            this.portSelectBox.DropDown += new System.EventHandler(this.portSelectBox_DropDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(694, 85);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "COMポート番号";
            // 
            // dgvSettings
            // 
            this.dgvSettings.AllowUserToAddRows = false;
            this.dgvSettings.AllowUserToDeleteRows = false;
            this.dgvSettings.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSettings.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSettings.ColumnHeadersHeight = 35;
            this.dgvSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNo,
            this.ColumnSerialNo,
            this.ColumnDisplayName,
            this.ColumnMelody,
            this.ColumnEraseChkBox});
            this.dgvSettings.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvSettings.Location = new System.Drawing.Point(30, 91);
            this.dgvSettings.Margin = new System.Windows.Forms.Padding(5);
            this.dgvSettings.MultiSelect = false;
            this.dgvSettings.Name = "dgvSettings";
            this.dgvSettings.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSettings.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSettings.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dgvSettings.RowTemplate.Height = 30;
            this.dgvSettings.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSettings.Size = new System.Drawing.Size(510, 520);
            this.dgvSettings.TabIndex = 5;
            this.dgvSettings.TabStop = false;
            this.dgvSettings.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSettings_CellEndEdit);
            this.dgvSettings.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSettings_CellEnter);
            this.dgvSettings.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSettings_CellValidating);
            // 
            // ColumnNo
            // 
            this.ColumnNo.HeaderText = "No.";
            this.ColumnNo.MaxInputLength = 2;
            this.ColumnNo.Name = "ColumnNo";
            this.ColumnNo.ReadOnly = true;
            this.ColumnNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnNo.Width = 50;
            // 
            // ColumnSerialNo
            // 
            this.ColumnSerialNo.HeaderText = "シリアルNo.";
            this.ColumnSerialNo.MaxInputLength = 8;
            this.ColumnSerialNo.Name = "ColumnSerialNo";
            this.ColumnSerialNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnSerialNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSerialNo.Width = 120;
            // 
            // ColumnDisplayName
            // 
            this.ColumnDisplayName.HeaderText = "表示名";
            this.ColumnDisplayName.MaxInputLength = 12;
            this.ColumnDisplayName.Name = "ColumnDisplayName";
            this.ColumnDisplayName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnDisplayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnDisplayName.Width = 150;
            // 
            // ColumnMelody
            // 
            this.ColumnMelody.HeaderText = "メロディ";
            this.ColumnMelody.MaxDropDownItems = 10;
            this.ColumnMelody.Name = "ColumnMelody";
            this.ColumnMelody.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnMelody.Width = 110;
            // 
            // ColumnEraseChkBox
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.NullValue = false;
            this.ColumnEraseChkBox.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnEraseChkBox.FalseValue = "0";
            this.ColumnEraseChkBox.HeaderText = "削除";
            this.ColumnEraseChkBox.Name = "ColumnEraseChkBox";
            this.ColumnEraseChkBox.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnEraseChkBox.TrueValue = "1";
            this.ColumnEraseChkBox.Width = 55;
            // 
            // btnWrite
            // 
            this.btnWrite.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnWrite.Location = new System.Drawing.Point(562, 146);
            this.btnWrite.Margin = new System.Windows.Forms.Padding(5);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(384, 79);
            this.btnWrite.TabIndex = 6;
            this.btnWrite.Text = "受信機に設定内容を書込む";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnRead
            // 
            this.btnRead.Font = new System.Drawing.Font("Meiryo UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRead.Location = new System.Drawing.Point(562, 255);
            this.btnRead.Margin = new System.Windows.Forms.Padding(5);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(384, 79);
            this.btnRead.TabIndex = 7;
            this.btnRead.Text = "受信機から設定内容を読出す";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.ヘルプToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(11, 4, 0, 4);
            this.menuStrip1.Size = new System.Drawing.Size(980, 29);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.受信機の送信機登録設定を初期化するToolStripMenuItem,
            this.toolStripSeparator3,
            this.送信機の設定内容をファイルに保存するToolStripMenuItem,
            this.送信機の設定内容をファイルから読込むToolStripMenuItem,
            this.toolStripSeparator1,
            this.終了ToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(56, 21);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // 受信機の送信機登録設定を初期化するToolStripMenuItem
            // 
            this.受信機の送信機登録設定を初期化するToolStripMenuItem.Name = "受信機の送信機登録設定を初期化するToolStripMenuItem";
            this.受信機の送信機登録設定を初期化するToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.受信機の送信機登録設定を初期化するToolStripMenuItem.Text = "受信機の送信機設定内容を初期化する";
            this.受信機の送信機登録設定を初期化するToolStripMenuItem.Click += new System.EventHandler(this.受信機の送信機登録設定を初期化するToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(283, 6);
            // 
            // 送信機の設定内容をファイルに保存するToolStripMenuItem
            // 
            this.送信機の設定内容をファイルに保存するToolStripMenuItem.Name = "送信機の設定内容をファイルに保存するToolStripMenuItem";
            this.送信機の設定内容をファイルに保存するToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.送信機の設定内容をファイルに保存するToolStripMenuItem.Text = "送信機の設定内容をファイルに保存する";
            this.送信機の設定内容をファイルに保存するToolStripMenuItem.Click += new System.EventHandler(this.送信機の設定内容をファイルに保存するToolStripMenuItem_Click);
            // 
            // 送信機の設定内容をファイルから読込むToolStripMenuItem
            // 
            this.送信機の設定内容をファイルから読込むToolStripMenuItem.Name = "送信機の設定内容をファイルから読込むToolStripMenuItem";
            this.送信機の設定内容をファイルから読込むToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.送信機の設定内容をファイルから読込むToolStripMenuItem.Text = "送信機の設定内容をファイルから読込む";
            this.送信機の設定内容をファイルから読込むToolStripMenuItem.Click += new System.EventHandler(this.送信機の設定内容をファイルから読込むToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(283, 6);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(286, 22);
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.使用マニュアルToolStripMenuItem,
            this.toolStripSeparator2,
            this.バージョン情報ToolStripMenuItem});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(52, 21);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ";
            // 
            // 使用マニュアルToolStripMenuItem
            // 
            this.使用マニュアルToolStripMenuItem.Name = "使用マニュアルToolStripMenuItem";
            this.使用マニュアルToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.使用マニュアルToolStripMenuItem.Text = "使用マニュアル";
            this.使用マニュアルToolStripMenuItem.Click += new System.EventHandler(this.使用マニュアルToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(147, 6);
            // 
            // バージョン情報ToolStripMenuItem
            // 
            this.バージョン情報ToolStripMenuItem.Name = "バージョン情報ToolStripMenuItem";
            this.バージョン情報ToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.バージョン情報ToolStripMenuItem.Text = "バージョン情報";
            this.バージョン情報ToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報ToolStripMenuItem_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(562, 579);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(384, 32);
            this.progressBar1.TabIndex = 12;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(26, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 24);
            this.label2.TabIndex = 13;
            this.label2.Text = "送信機の設定内容";
            // 
            // listBox1
            // 
            this.listBox1.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 17;
            this.listBox1.Location = new System.Drawing.Point(562, 434);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBox1.Size = new System.Drawing.Size(384, 123);
            this.listBox1.TabIndex = 15;
            // 
            // btnErase
            // 
            this.btnErase.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnErase.Location = new System.Drawing.Point(409, 56);
            this.btnErase.Name = "btnErase";
            this.btnErase.Size = new System.Drawing.Size(131, 27);
            this.btnErase.TabIndex = 16;
            this.btnErase.Text = "入力項目を削除する";
            this.btnErase.UseVisualStyleBackColor = true;
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnConfirm.Location = new System.Drawing.Point(259, 56);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(131, 27);
            this.btnConfirm.TabIndex = 17;
            this.btnConfirm.Text = "入力項目を確定する";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::MimamoriSenseSettingApp.Properties.Resources.Back;
            this.ClientSize = new System.Drawing.Size(980, 645);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnErase);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.dgvSettings);
            this.Controls.Add(this.portSelectBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(996, 681);
            this.MinimumSize = new System.Drawing.Size(996, 681);
            this.Name = "FormMain";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "見守りSENSEα PC専用ソフトウェア";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.Form_Main_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox portSelectBox;
        private System.Windows.Forms.Label label1;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.DataGridView dgvSettings;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 送信機の設定内容をファイルに保存するToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 使用マニュアルToolStripMenuItem;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem 受信機の送信機登録設定を初期化するToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 送信機の設定内容をファイルから読込むToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報ToolStripMenuItem;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btnErase;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSerialNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDisplayName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnMelody;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnEraseChkBox;
        private System.Windows.Forms.Button btnConfirm;
    }
}
