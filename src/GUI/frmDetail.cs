/*
 * Edits one detail record in the entry dialog from frmEntryBase, with a combo of master rows and
 * fields for the detail values. With an id of -1 the form adds a record; otherwise LoadData copies
 * the given DataRow into the controls. OnAdd and OnUpdate copy the controls into a detail object
 * and send it to the detail interface object. On success they refresh the owning grid form through
 * GridBind before reporting the result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Validate.Validation_Controls;
using Sample.GUI.GUIBase;
using Sample.Interface;
using Sample.DataClasses;

namespace Sample.GUI
{
	/// <summary>
    /// Summary description for frmDetail.
	/// </summary>
    public class frmDetail : Sample.GUI.GUIBase.frmEntryBase
	{
		/// <summary>
		/// -1 marks a new record. Any other value is the DetailID being edited and makes LoadData
		/// read mdr.
		/// </summary>
		private int mID=-1;
        private System.Data.DataRow mdr;
		private Sample.Interface.cls_itblDetail iobj=new cls_itblDetail();
		private Sample.DataClasses.cls_dtblDetail dobj=new cls_dtblDetail();
		/// <summary>
		/// This is the grid window refreshed after a successful save. The parameterless constructor
		/// leaves it null.
		/// </summary>
		private frmDetailGrid m_GridForm;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboMasterID;
		private System.Windows.Forms.Label label2;
		private Validate.Validation_Controls.RegExTextBox txtDetailFieldOne;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dtDetailFieldTwo;
		private System.Windows.Forms.Label label4;
		private Validate.Validation_Controls.RegExTextBox txtDetailFieldThree;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public frmDetail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.Text = "frmDetail";
		}
        public frmDetail(frmDetailGrid frmgrid)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Text = "frmDetail";
            m_GridForm=frmgrid;
        }
        /// <summary>
        /// Setting mEditMode makes the OK button in frmEntryBase call OnUpdate instead of OnAdd.
        /// </summary>
        public frmDetail(int id,bool mode,System.Data.DataRow dr,frmDetailGrid frmgrid)
		{
			mID=id;
			mEditMode=mode;
            this.mdr=dr;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.Text = "frmDetail";
			m_GridForm=frmgrid;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Text = "MasterID";
            this.label1.Location = new System.Drawing.Point(10, 32);
            this.cboMasterID = new System.Windows.Forms.ComboBox();
            this.cboMasterID.Location = new System.Drawing.Point(120, 32);
            this.cboMasterID.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.label2 = new System.Windows.Forms.Label();
            this.label2.Text = "DetailFieldOne";
            this.label2.Location = new System.Drawing.Point(10, 54);
            this.txtDetailFieldOne = new Validate.Validation_Controls.RegExTextBox();
            this.txtDetailFieldOne.Location = new System.Drawing.Point(120, 54);
            this.label3 = new System.Windows.Forms.Label();
            this.label3.Text = "DetailFieldTwo";
            this.label3.Location = new System.Drawing.Point(10, 76);
            this.dtDetailFieldTwo = new System.Windows.Forms.DateTimePicker();
            this.dtDetailFieldTwo.Location = new System.Drawing.Point(120, 76);
            this.label4 = new System.Windows.Forms.Label();
            this.label4.Text = "DetailFieldThree";
            this.label4.Location = new System.Drawing.Point(10, 98);
            this.txtDetailFieldThree = new Validate.Validation_Controls.RegExTextBox();
            this.txtDetailFieldThree.Location = new System.Drawing.Point(120, 98);
            this.groupBox1.SuspendLayout();
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboMasterID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtDetailFieldOne);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dtDetailFieldTwo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtDetailFieldThree);

            this.Size = new System.Drawing.Size(500, 230);

            this.chkinactive.Location=new System.Drawing.Point(400,106);
            this.groupBox1.Size=new System.Drawing.Size(480,141);
            this.btnok.Location=new System.Drawing.Point(48,166);
            this.btncancel.Location=new System.Drawing.Point(128,166);
            this.groupBox1.ResumeLayout();

			this.components=new System.ComponentModel.Container();
		}
		#endregion


		protected override void LoadData()
		{
			// The combos are bound first so that setting SelectedValue below can find the matching
			// master row among the bound items.
			BindCombos();
			if(mID!=-1)
			{
				// Values are read by column name, so the row must have MasterID, DetailFieldOne,
				// DetailFieldTwo and DetailFieldThree, and DetailFieldTwo must hold a DateTime for
				// the cast.
				cboMasterID.SelectedValue=Convert.ToInt32(mdr["MasterID"].ToString());
				txtDetailFieldOne.Text=mdr["DetailFieldOne"].ToString();
				dtDetailFieldTwo.Value=(DateTime)mdr["DetailFieldTwo"];
				txtDetailFieldThree.Text=mdr["DetailFieldThree"].ToString();
			}
		}

		protected override void OnAdd()
		{
            // SelectedValue is the first column of the master table bound in BindCombos.
            dobj.MasterID = Convert.ToInt32(cboMasterID.SelectedValue.ToString());
            dobj.DetailFieldOne = txtDetailFieldOne.Text;
            dobj.DetailFieldTwo = dtDetailFieldTwo.Value;
            dobj.DetailFieldThree = txtDetailFieldThree.Text;
            if (iobj.AddtblDetail(dobj))
			{
				m_GridForm.GridBind();
				MessageBox.Show("Successfully Added", this.Text);
			}
			else
				MessageBox.Show("Can't Add Record\nfor More Information See following\n" + iobj.m_Error, this.Text);
		}
		protected override void OnUpdate()
		{
			dobj.DetailID=mID;
            dobj.MasterID = Convert.ToInt32(cboMasterID.SelectedValue.ToString());
            dobj.DetailFieldOne = txtDetailFieldOne.Text;
            dobj.DetailFieldTwo = dtDetailFieldTwo.Value;
            dobj.DetailFieldThree = txtDetailFieldThree.Text;
            if (iobj.UpdatetblDetail(dobj))
			{
				m_GridForm.GridBind();
				MessageBox.Show("Successfully Updated", this.Text);
			}
			else
				MessageBox.Show("Can't Update Record\nfor More Information See following\n" + iobj.m_Error, this.Text);
		}
		protected void BindCombos()
		{
			// The master list comes from the detail interface object's query call. The first
			// column becomes the stored value and MasterFieldOne the displayed text.
			System.Data.DataTable dtblcboMasterID=iobj.GettblDetailThroughQuery("Select * from tblMaster").Tables[0];
			cboMasterID.DataSource=dtblcboMasterID;
			cboMasterID.ValueMember=dtblcboMasterID.Columns[0].ToString();
			cboMasterID.DisplayMember=dtblcboMasterID.Columns["MasterFieldOne"].ToString();
		}
	}
}
