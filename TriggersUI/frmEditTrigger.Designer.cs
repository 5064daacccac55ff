namespace TriggersUI
{
    partial class frmEditTrigger
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDelCondition = new System.Windows.Forms.Button();
            this.btnEditCondition = new System.Windows.Forms.Button();
            this.btnAddCondition = new System.Windows.Forms.Button();
            this.lstConditions = new System.Windows.Forms.ListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDelAlert = new System.Windows.Forms.Button();
            this.btnEditAlert = new System.Windows.Forms.Button();
            this.btnAddAlert = new System.Windows.Forms.Button();
            this.lstAlerts = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkEnabled);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(588, 60);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(59, 25);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(241, 20);
            this.txtName.TabIndex = 1;
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(306, 27);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 2;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDelCondition);
            this.groupBox2.Controls.Add(this.btnEditCondition);
            this.groupBox2.Controls.Add(this.btnAddCondition);
            this.groupBox2.Controls.Add(this.lstConditions);
            this.groupBox2.Location = new System.Drawing.Point(12, 78);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(336, 178);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Conditions (All Conditions Must Be Satisfied)";
            // 
            // btnDelCondition
            // 
            this.btnDelCondition.Image = global::TriggersUI.Properties.Resources.File_Delete;
            this.btnDelCondition.Location = new System.Drawing.Point(78, 142);
            this.btnDelCondition.Name = "btnDelCondition";
            this.btnDelCondition.Size = new System.Drawing.Size(30, 30);
            this.btnDelCondition.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDelCondition, "Delete Condition");
            this.btnDelCondition.Click += new System.EventHandler(this.btnDelCondition_Click);
            // 
            // btnEditCondition
            // 
            this.btnEditCondition.Image = global::TriggersUI.Properties.Resources.File_Edit;
            this.btnEditCondition.Location = new System.Drawing.Point(42, 142);
            this.btnEditCondition.Name = "btnEditCondition";
            this.btnEditCondition.Size = new System.Drawing.Size(30, 30);
            this.btnEditCondition.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnEditCondition, "Edit Condition");
            this.btnEditCondition.Click += new System.EventHandler(this.btnEditCondition_Click);
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.Image = global::TriggersUI.Properties.Resources.File_Add;
            this.btnAddCondition.Location = new System.Drawing.Point(6, 142);
            this.btnAddCondition.Name = "btnAddCondition";
            this.btnAddCondition.Size = new System.Drawing.Size(30, 30);
            this.btnAddCondition.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnAddCondition, "Add Condition");
            this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
            // 
            // lstConditions
            // 
            this.lstConditions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstConditions.FormattingEnabled = true;
            this.lstConditions.Location = new System.Drawing.Point(3, 16);
            this.lstConditions.Name = "lstConditions";
            this.lstConditions.Size = new System.Drawing.Size(330, 121);
            this.lstConditions.TabIndex = 3;
            this.lstConditions.DoubleClick += new System.EventHandler(this.lstConditions_DoubleClick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDelAlert);
            this.groupBox3.Controls.Add(this.btnEditAlert);
            this.groupBox3.Controls.Add(this.btnAddAlert);
            this.groupBox3.Controls.Add(this.lstAlerts);
            this.groupBox3.Location = new System.Drawing.Point(354, 78);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(246, 178);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Alerts";
            // 
            // btnDelAlert
            // 
            this.btnDelAlert.Image = global::TriggersUI.Properties.Resources.File_Delete;
            this.btnDelAlert.Location = new System.Drawing.Point(78, 142);
            this.btnDelAlert.Name = "btnDelAlert";
            this.btnDelAlert.Size = new System.Drawing.Size(30, 30);
            this.btnDelAlert.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDelAlert, "Delete Alert");
            this.btnDelAlert.Click += new System.EventHandler(this.btnDelAlert_Click);
            // 
            // btnEditAlert
            // 
            this.btnEditAlert.Image = global::TriggersUI.Properties.Resources.File_Edit;
            this.btnEditAlert.Location = new System.Drawing.Point(42, 142);
            this.btnEditAlert.Name = "btnEditAlert";
            this.btnEditAlert.Size = new System.Drawing.Size(30, 30);
            this.btnEditAlert.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnEditAlert, "Edit Alert");
            this.btnEditAlert.Click += new System.EventHandler(this.btnEditAlert_Click);
            // 
            // btnAddAlert
            // 
            this.btnAddAlert.Image = global::TriggersUI.Properties.Resources.File_Add;
            this.btnAddAlert.Location = new System.Drawing.Point(6, 142);
            this.btnAddAlert.Name = "btnAddAlert";
            this.btnAddAlert.Size = new System.Drawing.Size(30, 30);
            this.btnAddAlert.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnAddAlert, "Add Alert");
            this.btnAddAlert.Click += new System.EventHandler(this.btnAddAlert_Click);
            // 
            // lstAlerts
            // 
            this.lstAlerts.FormattingEnabled = true;
            this.lstAlerts.Location = new System.Drawing.Point(6, 19);
            this.lstAlerts.Name = "lstAlerts";
            this.lstAlerts.Size = new System.Drawing.Size(234, 121);
            this.lstAlerts.TabIndex = 0;
            this.lstAlerts.DoubleClick += new System.EventHandler(this.lstAlerts_DoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(525, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(444, 262);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // frmEditTrigger
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(612, 297);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditTrigger";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Trigger";
            this.Load += new System.EventHandler(this.frmEditTrigger_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.ListBox lstConditions;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ListBox lstAlerts;
        private System.Windows.Forms.Button btnDelCondition;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnEditCondition;
        private System.Windows.Forms.Button btnAddCondition;
        private System.Windows.Forms.Button btnDelAlert;
        private System.Windows.Forms.Button btnEditAlert;
        private System.Windows.Forms.Button btnAddAlert;
    }
}
