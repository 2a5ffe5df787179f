/*
 * Serves as the base dialog for entering one record: subclasses put their input controls in
 * groupBox1 and override LoadData, OnAdd and OnUpdate. Load calls LoadData. OK calls
 * validateRecord and, only if it passes, calls SaveRecord with mEditMode, which runs OnUpdate when
 * true or OnAdd when false and then disposes the form. Cancel disposes the form without saving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Sample.GUI.GUIBase
{
	/// <summary>
	/// Summary description for frmEntryBase.
	/// </summary>
	public class frmEntryBase : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button btnok;
		protected System.Windows.Forms.Button btncancel;
        protected System.Windows.Forms.CheckBox chkinactive;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Subclasses set this before load: true means OK updates an existing record, false means
		/// it adds one.
		/// </summary>
		protected bool mEditMode=false;
		private System.Windows.Forms.ImageList imageList1;
		public System.Windows.Forms.ErrorProvider error;
		public System.Windows.Forms.Label lblerror;
		protected System.Windows.Forms.GroupBox groupBox1;

		public frmEntryBase()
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
			if( disposing )
			{
				// under Mono a modal form disposed without Close leaves the forms that it disabled disabled
				if(Modal)
					Close();
				if(components != null)
                   components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.btnok = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chkinactive = new System.Windows.Forms.CheckBox();
			this.btncancel = new System.Windows.Forms.Button();
			this.error = new System.Windows.Forms.ErrorProvider();
			this.lblerror = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnok
			// 
			this.btnok.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnok.Location = new System.Drawing.Point(20, 64);
			this.btnok.Name = "btnok";
			this.btnok.TabIndex = 70;
			this.btnok.Text = "&OK";
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			// 
			// chkinactive
			// 
            this.chkinactive.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkinactive.Location = new System.Drawing.Point(248, 24);
            this.chkinactive.Name = "chkinactive";
            this.chkinactive.Size = new System.Drawing.Size(64, 24);
            this.chkinactive.TabIndex = 69;
            this.chkinactive.Text = "Inactive";
			// 
			// btncancel
			// 
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btncancel.Location = new System.Drawing.Point(100, 64);
			this.btncancel.Name = "btncancel";
			this.btncancel.TabIndex = 68;
			this.btncancel.Text = "&Cancel";
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// error
			// 
			this.error.ContainerControl = this;
			// 
			// lblerror
			// 
			this.lblerror.Location = new System.Drawing.Point(0, 10);
			this.lblerror.Name = "lblerror";
			this.lblerror.Size = new System.Drawing.Size(0, 8);
			this.lblerror.TabIndex = 71;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkinactive);
			this.groupBox1.Controls.Add(this.lblerror);
			this.groupBox1.Location = new System.Drawing.Point(16, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(328, 56);
			this.groupBox1.TabIndex = 72;
			this.groupBox1.TabStop = false;
			// 
			// frmEntryBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(354, 96);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnok);
			this.Controls.Add(this.btncancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmEntryBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmEntryBase";
			this.Load += new System.EventHandler(this.frmEntryBase_Load);
			this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		protected virtual void OnAdd()
		{

		}
		protected virtual void OnUpdate()
		{

		}
		/// <summary>
		/// Both branches dispose the form after the hook runs. In update mode with mEditMode true,
		/// Close is skipped here and Dispose alone ends the form.
		/// </summary>
		public virtual void SaveRecord(bool mode)
		{
			if(mode)
			{
                OnUpdate();
                if (!mEditMode)
					this.Close();
				this.Dispose();
			}
			else
			{
				OnAdd();
				this.Dispose();
			}
		}


		protected virtual bool validateRecord()
        {

            return this.ValidateForm();

        }
		protected virtual void LoadData()
		{
		}
		protected virtual bool ValidateForm() 
		{ 
			string strError = string.Empty; 

			// Only RegExTextBox controls placed directly in groupBox1 are checked, and nested
			// controls are skipped. Each invalid box adds a line made from its name without the
			// first three characters, in upper case, so txtDetailFieldOne gives
			// DETAILFIELDONE:message.
			foreach (Control ctl in groupBox1.Controls) 
			{
				if (ctl is Validate.Validation_Controls.RegExTextBox) 
				{ 
					Validate.Validation_Controls.RegExTextBox rtb = (Validate.Validation_Controls.RegExTextBox)ctl;
					if (!rtb.IsValid)
						if(rtb.Name !="")
							strError +=rtb.Name.Substring(3,rtb.Name.Length-3).ToUpper() + ":"+  rtb.ErrorMessage + Environment.NewLine; 
						else
							strError += "Please Arr ange Your Form ,Then Build Your Project" + rtb.Name + ":"+ rtb.ErrorMessage 
																																													+ Environment.NewLine; 

				} 
			}

			if (strError != string.Empty) 
			{ 
				// All messages appear together on the error icon of lblerror rather than on each
				// control.
				error.SetError(lblerror,"The following fields have invalid/empty values  : " 
																			+ Environment.NewLine + strError); 
				return false; 
			} 
			return true; 
		} 


		private void btncancel_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		private void btnok_Click(object sender, System.EventArgs e)
		{

			if (validateRecord())
				SaveRecord(mEditMode);

		}

		private void frmEntryBase_Load(object sender, System.EventArgs e)
		{
			LoadData();
		}

	}
}
