/*
 * Holds one detail record's values as plain properties. The entry form fills one from its controls
 * and passes it to the data layer to add or update, and the grid form sets only DetailID before a
 * delete.
 */
using System;

namespace Sample.DataClasses
{
	/// <summary>
	/// Summary description for cls_dtblDetail.
	/// </summary>
	public class cls_dtblDetail
	{
		private int mDetailID;
		private int mMasterID;
		private string mDetailFieldOne;
		private DateTime mDetailFieldTwo;
		private string mDetailFieldThree;

		public cls_dtblDetail()
		{
            this.DetailID = 0;
            this.MasterID = 0;
            this.DetailFieldOne = "";
            // A new record starts with today's date at midnight, and its string fields start empty
            // rather than null.
            this.DetailFieldTwo = DateTime.Now.Date;
            this.DetailFieldThree = "";
		}

        public int DetailID
        {
            get { return mDetailID; }
            set { mDetailID = value; }
        }

        public int MasterID
        {
            get { return mMasterID; }
            set { mMasterID = value; }
        }

        public string DetailFieldOne
        {
            get { return mDetailFieldOne; }
            set { mDetailFieldOne = value; }
        }

        public DateTime DetailFieldTwo
        {
            get { return mDetailFieldTwo; }
            set { mDetailFieldTwo = value; }
        }

        public string DetailFieldThree
        {
            get { return mDetailFieldThree; }
            set { mDetailFieldThree = value; }
        }
	}
}
