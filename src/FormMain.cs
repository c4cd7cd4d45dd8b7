/*
 * Serves as the main launcher window. SES-Editor starts an external program, Simulation opens
 * FormSimulation as a modal dialog, Core opens a project file, and Animation is disabled. On load,
 * a Tag equal to ConstVars.strDebug turns on the shared debug flag and clicks Simulation at once.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;


namespace DEVS_Main_Window
{
    public class FormMain : Form
    {
        private System.Windows.Forms.Button btnSesEditor;
        private System.Windows.Forms.Button btnAnimation;
        private System.Windows.Forms.Button btnSimulation;
        private System.Windows.Forms.Button btnCore;
        private System.Windows.Forms.Label lbVersion;
        private System.ComponentModel.IContainer components = null;

        public FormMain()
        {
            InitializeComponent();
        }

         private void FormMain_Load(object sender, EventArgs e)
        {
            // InitializeComponent sets Tag to "NODEBUG", so debug mode needs Tag changed after
            // construction and before the form loads.
            if (this.Tag.ToString() == ConstVars.strDebug)
            {
                ConstVars.debugMode = true;
                btnSimulation.PerformClick();
            }
        }

        private void btnSesEditor_Click(object sender, EventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = ConstVars.exeSesEditor;
            Process.Start(startInfo);
        }

        private void btnSimulation_Click(object sender, EventArgs e)
        {
            FormSimulation formSimulation = new FormSimulation();
            formSimulation.ShowDialog();
            formSimulation.BringToFront();
            // A form shown with ShowDialog is not disposed when closed, so it is disposed here
            // after the dialog returns.
            formSimulation.Dispose();
        }

        private void btnCore_Click(object sender, EventArgs e)
        {
            // The path is resolved against the current working directory.
            Process.Start(@"..\projects\simparc-vs\simparc.vcxproj");
        }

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
            this.btnSesEditor = new System.Windows.Forms.Button();
            this.btnAnimation = new System.Windows.Forms.Button();
            this.btnSimulation = new System.Windows.Forms.Button();
            this.btnCore = new System.Windows.Forms.Button();
            this.lbVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSesEditor
            // 
            this.btnSesEditor.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSesEditor.Location = new System.Drawing.Point(27, 68);
            this.btnSesEditor.Name = "btnSesEditor";
            this.btnSesEditor.Size = new System.Drawing.Size(168, 133);
            this.btnSesEditor.TabIndex = 0;
            this.btnSesEditor.Text = "SES-Editor";
            this.btnSesEditor.UseVisualStyleBackColor = true;
            this.btnSesEditor.Click += new System.EventHandler(this.btnSesEditor_Click);
            // 
            // btnAnimation
            // 
            this.btnAnimation.Enabled = false;
            this.btnAnimation.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnAnimation.Location = new System.Drawing.Point(412, 68);
            this.btnAnimation.Name = "btnAnimation";
            this.btnAnimation.Size = new System.Drawing.Size(168, 133);
            this.btnAnimation.TabIndex = 0;
            this.btnAnimation.Text = "DEVS-Animation";
            this.btnAnimation.UseVisualStyleBackColor = true;
            // 
            // btnSimulation
            // 
            this.btnSimulation.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnSimulation.Location = new System.Drawing.Point(219, 68);
            this.btnSimulation.Name = "btnSimulation";
            this.btnSimulation.Size = new System.Drawing.Size(168, 133);
            this.btnSimulation.TabIndex = 0;
            this.btnSimulation.Tag = "";
            this.btnSimulation.Text = "Simulation";
            this.btnSimulation.UseVisualStyleBackColor = true;
            this.btnSimulation.Click += new System.EventHandler(this.btnSimulation_Click);
            // 
            // btnCore
            // 
            this.btnCore.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnCore.Location = new System.Drawing.Point(605, 68);
            this.btnCore.Name = "btnCore";
            this.btnCore.Size = new System.Drawing.Size(168, 133);
            this.btnCore.TabIndex = 1;
            this.btnCore.Text = "Core";
            this.btnCore.UseVisualStyleBackColor = true;
            this.btnCore.Click += new System.EventHandler(this.btnCore_Click);
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbVersion.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbVersion.Location = new System.Drawing.Point(513, 242);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(80, 15);
            this.lbVersion.TabIndex = 2;
            this.lbVersion.Text = "Version 2.12.1";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(605, 266);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.btnCore);
            this.Controls.Add(this.btnSimulation);
            this.Controls.Add(this.btnAnimation);
            this.Controls.Add(this.btnSesEditor);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "NODEBUG";
            this.Text = "DEVS-Main-Window";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
