using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sample.GUI;

namespace Sample
{
    public class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never creates the container, so components stays null here.
            if( disposing )
            {
                if (components != null) components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(104, 104);
            this.button1.Name = "button1";
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Main is STAThread because Windows Forms needs a single-threaded apartment for its
            // controls and dialogs.
            Application.Run(new Form1());
        }

        /// <summary>
        /// The grid is shown modally and without an MdiParent. Detail forms it opens therefore get
        /// a null MdiParent and Owner, and show as standalone windows.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            Sample.GUI.frmDetailGrid frm=new Sample.GUI.frmDetailGrid();
            frm.ShowDialog();
        }
    }
}
