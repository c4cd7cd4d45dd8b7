/*
 * Lists the subdirectories of a given folder as projects, each with its creation time, and lets
 * the user pick one. The constructor stores the folder; the Load handler fills and sorts the list
 * and selects the first row. Apply and double-click both go through SetProjectName, which stores
 * the chosen name in ProjectName, records it in a static field shared by every instance, calls
 * Command.CopySystemDll with it and closes the form. Callers read ProjectName after the form
 * closes; Cancel closes without the dialog setting it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DEVS_Main_Window
{
    public class FormProjectList : Form
    {
        private string projectPath;
        private string projectName;
        /// <summary>
        /// Static, so the value outlives each dialog instance: it holds the last name applied, and
        /// SetProjectName refuses that same name in any later dialog. It is null until the first
        /// apply.
        /// </summary>
        static string nameDuplicateCheck;

        private System.Windows.Forms.Label lbProjectList;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btApply;
        private System.Windows.Forms.ListView lstProjectList;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.ComponentModel.IContainer components = null;

        public FormProjectList( string path )
        {
            InitializeComponent();
            // Only stored here; the Load event is what reads it to fill the list.
            this.projectPath = path;
        }

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        private void FormProjectList_Load( object sender, EventArgs e )
        {
            SetListView( this.projectPath );
            // Guard for an empty or missing folder, where Items[0] would throw.
            if ( lstProjectList.Items.Count > 0 )
                lstProjectList.Items[0].Selected = lstProjectList.Items[0].Focused = true;
            // Gives the list keyboard focus, so arrow keys move the focused row that Apply acts
            // on.
            lstProjectList.Select();
        }

        private void SetListView( string path )
        {
            DirectoryInfo info = new DirectoryInfo(path);

            // A missing folder leaves the list empty instead of throwing.
            if ( info.Exists )
            {
                DirectoryInfo[] dirs = info.GetDirectories("*", SearchOption.TopDirectoryOnly);
                
                foreach( DirectoryInfo dir in dirs )
                {
                    string name = dir.Name;
                    // Formatted with the current culture; the subitem holds text, not a DateTime.
                    string date = dir.CreationTime.ToString();
                    
                    ListViewItem LVItem = new System.Windows.Forms.ListViewItem(name);
                    LVItem.SubItems.Add( date );
                    lstProjectList.Items.Add(LVItem);
                }
            }

            ComponentObject componentObject = new ComponentObject();
            // Column index 1 is the Date subitem added above, so the list starts ordered by that
            // column.
            componentObject.SetListViewSort( lstProjectList, 1 );
        }
        
        private void lstProjectList_DoubleClick( object sender, EventArgs e )
        {
            SetProjectName();
        }

        private void btApply_Click( object sender, EventArgs e )
        {
            SetProjectName();    
        }

        private void SetProjectName()
        {
            // FocusedItem, not the selection, decides the choice; with nothing focused, Apply and
            // double-click do nothing and the dialog stays open.
            if ( lstProjectList.FocusedItem == null )
                return;

            int focusIndex = lstProjectList.FocusedItem.Index;

            if ( focusIndex < 0 )
                return;

            // Choosing the project chosen last time shows a message and keeps the dialog open.
            if ( lstProjectList.Items[focusIndex].SubItems[0].Text == nameDuplicateCheck )
            {
                MessageBox.Show( Messages.ErrorProjectName_01 );
                return;
            }

            this.ProjectName = lstProjectList.Items[focusIndex].SubItems[0].Text;
            // Recorded before the copy, so the name is blocked next time even if CopySystemDll
            // throws and the form stays open.
            nameDuplicateCheck = this.ProjectName;
            
            Command cmd = new Command();
            cmd.CopySystemDll( this.ProjectName );
            
            Close();
            return;
        }

        private void btCancel_Click( object sender, EventArgs e )
        {
            Close();
        }

        private void lstProjectList_ColumnClick( object sender, ColumnClickEventArgs e )
        {
            ComponentObject componentObject = new ComponentObject();
            componentObject.SetListViewSort(this.lstProjectList, e.Column);
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.lbProjectList = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.btApply = new System.Windows.Forms.Button();
            this.lstProjectList = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lbProjectList
            // 
            this.lbProjectList.AutoSize = true;
            this.lbProjectList.Location = new System.Drawing.Point(12, 9);
            this.lbProjectList.Name = "lbProjectList";
            this.lbProjectList.Size = new System.Drawing.Size(119, 15);
            this.lbProjectList.TabIndex = 0;
            this.lbProjectList.Text = "Project Selection";
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(12, 267);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 53);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btApply
            // 
            this.btApply.Location = new System.Drawing.Point(264, 263);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(75, 53);
            this.btApply.TabIndex = 3;
            this.btApply.Text = "Apply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // lstProjectList
            // 
            this.lstProjectList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colDate});
            this.lstProjectList.FullRowSelect = true;
            this.lstProjectList.Location = new System.Drawing.Point(12, 27);
            this.lstProjectList.Name = "lstProjectList";
            this.lstProjectList.Size = new System.Drawing.Size(327, 230);
            this.lstProjectList.TabIndex = 4;
            this.lstProjectList.UseCompatibleStateImageBehavior = false;
            this.lstProjectList.View = System.Windows.Forms.View.Details;
            this.lstProjectList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstProjectList_ColumnClick);
            this.lstProjectList.DoubleClick += new System.EventHandler(this.lstProjectList_DoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 120;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 200;
            // 
            // FormProjectList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 328);
            this.Controls.Add(this.lstProjectList);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lbProjectList);
            this.Font = new System.Drawing.Font("굴림", 11F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormProjectList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Setting";
            this.Load += new System.EventHandler(this.FormProjectList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
