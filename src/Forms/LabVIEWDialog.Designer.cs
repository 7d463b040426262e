using Vector.CANoe.LabVIEWConfigurator.Resources;

namespace Vector.CANoe.LabVIEWConfigurator.Forms
{
    partial class LabVIEWDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabVIEWDialog));
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.titledGroup2 = new Vector.Common.Forms.TitledGroup();
            this.label2 = new System.Windows.Forms.Label();
            this.mVariablesList = new Vector.CANoe.LabVIEWConfigurator.Controls.VariablesList();
            this.titledGroup1 = new Vector.Common.Forms.TitledGroup();
            this.mAltIP = new System.Windows.Forms.TextBox();
            this.mChkDifferentRTAddress = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mBtnRefresh = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.mBtnHelp = new System.Windows.Forms.Button();
            this.mBtnApply = new System.Windows.Forms.Button();
            this.mIpAddress = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.titledGroup2.SuspendLayout();
            this.titledGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBtnOk
            // 
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.UseVisualStyleBackColor = true;
            this.mBtnOk.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            this.mBtnCancel.Click += new System.EventHandler(this.OnBtnCancelClick);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.titledGroup2);
            this.panel1.Controls.Add(this.titledGroup1);
            this.panel1.Name = "panel1";
            // 
            // titledGroup2
            // 
            this.titledGroup2.AutoSizeGroup = true;
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.label2);
            this.titledGroup2.Controls.Add(this.mVariablesList);
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mVariablesList
            // 
            resources.ApplyResources(this.mVariablesList, "mVariablesList");
            this.mVariablesList.Name = "mVariablesList";
            // 
            // titledGroup1
            // 
            this.titledGroup1.AutoSizeGroup = true;
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.mAltIP);
            this.titledGroup1.Controls.Add(this.mChkDifferentRTAddress);
            this.titledGroup1.Controls.Add(this.label1);
            this.titledGroup1.Controls.Add(this.mBtnRefresh);
            this.titledGroup1.Controls.Add(this.mIpAddress);
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // mAltIP
            // 
            resources.ApplyResources(this.mAltIP, "mAltIP");
            this.mAltIP.Name = "mAltIP";
            // 
            // mChkDifferentRTAddress
            // 
            resources.ApplyResources(this.mChkDifferentRTAddress, "mChkDifferentRTAddress");
            this.mChkDifferentRTAddress.Name = "mChkDifferentRTAddress";
            this.mChkDifferentRTAddress.UseVisualStyleBackColor = true;
            this.mChkDifferentRTAddress.CheckedChanged += new System.EventHandler(this.OnChkDifferentRTAddressCheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mBtnRefresh
            // 
            resources.ApplyResources(this.mBtnRefresh, "mBtnRefresh");
            this.mBtnRefresh.Name = "mBtnRefresh";
            this.mBtnRefresh.UseVisualStyleBackColor = true;
            this.mBtnRefresh.Click += new System.EventHandler(this.OnBtnRefreshClick);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // mBtnHelp
            // 
            resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
            this.mBtnHelp.Name = "mBtnHelp";
            this.mBtnHelp.UseVisualStyleBackColor = true;
            this.mBtnHelp.Click += new System.EventHandler(this.OnBtnHelpClick);
            // 
            // mBtnApply
            // 
            resources.ApplyResources(this.mBtnApply, "mBtnApply");
            this.mBtnApply.Name = "mBtnApply";
            this.mBtnApply.UseVisualStyleBackColor = true;
            this.mBtnApply.Click += new System.EventHandler(this.OnBtnApplyClick);
            // 
            // mIpAddress
            // 
            resources.ApplyResources(this.mIpAddress, "mIpAddress");
            this.mIpAddress.Name = "mIpAddress";
            // 
            // LabVIEWDialog
            // 
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.mBtnApply);
            this.Controls.Add(this.mBtnHelp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnOk);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LabVIEWDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.panel1.ResumeLayout(false);
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button mBtnOk;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button mBtnRefresh;
        private Controls.VariablesList mVariablesList;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button mBtnHelp;
        private System.Windows.Forms.Button mBtnApply;
        private Common.Forms.TitledGroup titledGroup2;
        private Common.Forms.TitledGroup titledGroup1;
        private System.Windows.Forms.TextBox mAltIP;
        private System.Windows.Forms.CheckBox mChkDifferentRTAddress;
        private System.Windows.Forms.TextBox mIpAddress;

    }
}
