/*
 * Lists detail records in the grid window from frmGridBase and opens frmDetail to add or edit
 * them. GridBind loads either all records or, once text is typed in the search box, those whose
 * DetailFieldOne starts with that text. frmDetail also calls GridBind after a save so the list
 * stays current. Edit, double-click and delete take the current grid row and read its first column
 * as the DetailID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sample.GUI.GUIBase;
using Sample.Interface;
using Sample.DataClasses;

namespace Sample.GUI
{
	/// <summary>
    /// Summary description for frmDetailGrid.
	/// </summary>
    public class frmDetailGrid : Sample.GUI.GUIBase.frmGridBase
	{
        private Sample.Interface.cls_itblDetail iobj = new cls_itblDetail();
        private Sample.DataClasses.cls_dtblDetail dobj = new cls_dtblDetail();
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public frmDetailGrid()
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
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.btnclose.Name = "btnclose";
            this.btndelete.Name = "btndelete";
            this.btnnew.Name = "btnnew";
            this.Grid.Name = "Grid";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new Point(8, 248);

            this.txtsearch.Name = "txtsearch";
            this.label1.Name = "label1";
            this.btnedit.Name = "btnedit";
            this.Name = "frmDetailGrid";
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(408, 342);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
         
          }

		#endregion

		#region OverRided Method
		protected override void OnNew()
		{
			// This constructor leaves the id at -1, so the form adds a record; it opens modeless
			// under the same MDI parent.
			frmDetail frm=new frmDetail(this);
			frm.MdiParent=MdiParent;
			frm.Show();
		}
		protected override void OnEdit()
		{
			int index=Grid.CurrentRowIndex;
			if(index !=-1)
			{
				// DefaultView[index] maps the visible row position to its DataRow, which frmDetail
				// reads in LoadData. Passing true selects update mode.
				frmDetail frm=new frmDetail(int.Parse(Grid[index,0].ToString()),true,((System.Data.DataTable)Grid.DataSource).DefaultView[index].Row,this);
				frm.Owner=MdiParent;
				frm.ShowDialog();
			}
			else 
				MessageBox.Show("Select a Record To Edit", this.Text);
		}
        protected override void OnDelete()
        {
            int index = Grid.CurrentRowIndex;
            if (index != -1)
            {
                dobj.DetailID = int.Parse(Grid[index, 0].ToString());
                // The DetailID is set before asking, and nothing is deleted unless the user
                // answers Yes.
                if (MessageBox.Show("Are You Sure You Want To Delete This Record", this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (iobj.DeletetblDetail(dobj))
                    {
                        GridBind();
                        MessageBox.Show("Successfully Deleted", this.Text);
                    }
                    else
                        MessageBox.Show("Can't Delete Record  See The Following Error \n" + iobj.m_Error);
                }
            }
        }
        protected override void BindToGrid()
        {
            GridBind();
        }
        protected override void OnTextChange()
        {
            // Each keystroke turns on search mode and rebinds, so once set the grid stays
            // filtered. An empty box gives the bare % pattern, which matches every row whose
            // DetailFieldOne is not null.
            searchflag = true;
            searchfield = "DetailFieldOne";
            searchtext = txtsearch.Text;
            GridBind();
        }

        public void GridBind()
        {
            try
            {
                System.Data.DataTable dtbldtblDetail;
                if (!searchflag)
                    dtbldtblDetail = iobj.GettblDetail().Tables[0];
                else
                {
                    // Single quotes are doubled for the SQL literal: for example O'B becomes O''B,
                    // which gives like 'O''B%' as a prefix match.
                    string safeSearchText = searchtext == null ? "" : searchtext.Replace("'", "''");
                    dtbldtblDetail = iobj.GettblDetailThroughQuery("Select * from tblDetail where " + searchfield + " like '" + safeSearchText + "%'").Tables[0];
                }
                Grid.CaptionText = "tblDetail";
                Grid.DataSource = dtbldtblDetail;
            }
            catch
            {
                // Any failure while loading or binding shows the interface object's last error
                // text, and the grid keeps its previous data.
                MessageBox.Show(iobj.m_Error);
            }
        }

        protected override void OnGridDoubleClick()
        {
            int index = Grid.CurrentRowIndex;
            if (index != -1)
            {
                frmDetail frm = new frmDetail(int.Parse(Grid[index, 0].ToString()), true, ((System.Data.DataTable)Grid.DataSource).DefaultView[index].Row, this);
                frm.Owner = MdiParent;
                frm.ShowDialog();
            }
            else
                MessageBox.Show("Select a Record To Edit", this.Text);

        }
		#endregion
	}
}
