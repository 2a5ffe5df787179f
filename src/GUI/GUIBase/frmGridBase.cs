/*
 * Serves as the base list window: a read-only DataGrid, a search box, and New, Edit, Delete and
 * Close buttons. Each control event is passed to a protected virtual hook that subclasses
 * override, and Load calls BindToGrid to fill the grid. The search fields are left for subclasses
 * to set and read when they rebuild their query.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sample.GUI.GUIBase
{
	/// <summary>
	/// Summary description for frmGridBase.
	/// </summary>
	public class frmGridBase : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.DataGrid Grid;
		protected System.Windows.Forms.Button btnclose;
		protected System.Windows.Forms.Button btndelete;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Button btnnew;
		protected System.Windows.Forms.Button btnedit;
		protected System.Windows.Forms.TextBox txtsearch;
		protected System.Windows.Forms.Label label1;
		/// <summary>
		/// These hold search state for subclasses: when searchflag is true the subclass filters
		/// column searchfield by searchtext. The base class never reads them.
		/// </summary>
		protected bool searchflag;
		protected string searchfield;
		protected string searchtext;
		protected System.Windows.Forms.GroupBox groupBox1;

		public frmGridBase()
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
			this.Grid = new System.Windows.Forms.DataGrid();
			this.btnclose = new System.Windows.Forms.Button();
			this.btndelete = new System.Windows.Forms.Button();
			this.btnnew = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtsearch = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnedit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Grid
			// 
			this.Grid.AlternatingBackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.Grid.BackColor = System.Drawing.Color.White;
			this.Grid.BackgroundColor = System.Drawing.Color.White;
			this.Grid.CaptionBackColor = System.Drawing.Color.White;
			this.Grid.CaptionFont = new System.Drawing.Font("Verdana", 10F);
			this.Grid.CaptionForeColor = System.Drawing.Color.RoyalBlue;
			this.Grid.DataMember = "";
			this.Grid.ForeColor = System.Drawing.Color.Black;
			this.Grid.HeaderForeColor = System.Drawing.Color.Black;
			this.Grid.LinkColor = System.Drawing.Color.Black;
			this.Grid.Location = new System.Drawing.Point(8, 24);
			this.Grid.Name = "Grid";
			this.Grid.ParentRowsBackColor = System.Drawing.Color.White;
			this.Grid.ParentRowsForeColor = System.Drawing.Color.Black;
			this.Grid.ReadOnly = true;
			this.Grid.SelectionBackColor = System.Drawing.Color.RoyalBlue;
			this.Grid.SelectionForeColor = System.Drawing.Color.White;
			this.Grid.Size = new System.Drawing.Size(472, 221);
			this.Grid.TabIndex = 71;
			this.Grid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
			this.Grid.CurrentCellChanged += new System.EventHandler(this.Grid_CurrentCellChanged);
			// 
			// btnclose
			// 
			this.btnclose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnclose.Location = new System.Drawing.Point(248, 312);
			this.btnclose.Name = "btnclose";
			this.btnclose.TabIndex = 70;
			this.btnclose.Text = "&Close";
			this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
			// 
			// btndelete
			// 
			this.btndelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btndelete.Location = new System.Drawing.Point(168, 312);
			this.btndelete.Name = "btndelete";
			this.btndelete.TabIndex = 69;
			this.btndelete.Text = "&Delete";
			this.btndelete.Click += new System.EventHandler(this.btndelete_Click);
			// 
			// btnnew
			// 
			this.btnnew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnnew.Location = new System.Drawing.Point(8, 312);
			this.btnnew.Name = "btnnew";
			this.btnnew.TabIndex = 72;
			this.btnnew.Text = "&New";
			this.btnnew.Click += new System.EventHandler(this.btnnew_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Controls.Add(this.txtsearch);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 252);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(472, 54);
			this.groupBox1.TabIndex = 75;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Search Criteria";
			// 
			// txtsearch
			// 
			this.txtsearch.Location = new System.Drawing.Point(88, 16);
			this.txtsearch.Name = "txtsearch";
			this.txtsearch.Size = new System.Drawing.Size(368, 20);
			this.txtsearch.TabIndex = 76;
			this.txtsearch.Text = "";
			this.txtsearch.TextChanged += new System.EventHandler(this.txtsearch_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 75;
			this.label1.Text = "Search";
			// 
			// btnedit
			// 
			this.btnedit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnedit.Location = new System.Drawing.Point(88, 312);
			this.btnedit.Name = "btnedit";
			this.btnedit.TabIndex = 76;
			this.btnedit.Text = "&Edit";
			this.btnedit.Click += new System.EventHandler(this.btnedit_Click);
			// 
			// frmGridBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(490, 344);
			this.Controls.Add(this.btnedit);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnnew);
			this.Controls.Add(this.Grid);
			this.Controls.Add(this.btnclose);
			this.Controls.Add(this.btndelete);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmGridBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Style";
			this.Load += new System.EventHandler(this.frmGridBase_Load);
			((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected virtual void BindToGrid()
		{}
		private void frmGridBase_Load(object sender, System.EventArgs e)
		{
			// The wait cursor covers the data load inside BindToGrid and is set back to the
			// default afterwards.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			BindToGrid();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

		}

		private void btnclose_Click(object sender, System.EventArgs e)
		{
			// Close disposes the form directly rather than setting a dialog result.
			this.Dispose();
		}

		private void btndelete_Click(object sender, System.EventArgs e)
		{
			OnDelete();
        }
        /// <summary>
        /// This default runs when a subclass does not override delete: it only shows a message and
        /// removes nothing.
        /// </summary>
        protected virtual void OnDelete()
        {
            MessageBox.Show("Base Class Delete Method");
        }

		private void btnnew_Click(object sender, System.EventArgs e)
		{
			OnNew();
		}
		protected virtual void OnNew()
		{}

		private void Grid_CurrentCellChanged(object sender, System.EventArgs e)
		{
            ChangeColumnStatus();
		}
        protected virtual void ChangeColumnStatus()
        {}
		private void btnedit_Click(object sender, System.EventArgs e)
		{
            OnEdit();
		}
		protected virtual void OnEdit()
		{}

		private void Grid_DoubleClick(object sender, System.EventArgs e)
		{
			OnGridDoubleClick();
		}
		protected virtual void OnGridDoubleClick()
		{}
		protected virtual void OnTextChange()
		{}

		private void txtsearch_TextChanged(object sender, System.EventArgs e)
		{
			OnTextChange();
		}

	}
}
