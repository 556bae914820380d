// Stand-in for the TALDANEX platform's layer sheet (not the real one): a ListView in Details view that shows the columns it is given.
using System.Drawing;
using System.Windows.Forms;
using TALDANEX.Frame.Command;

namespace TALDANEX.Controls.Mapsheet
{
    public enum MapSheetCategoryMode
    {
        Single
    }

    public class Mapsheet : ListView
    {
        public MapSheetCategoryMode ViewCategoryMode { get; set; }
        public object Selection { get; set; }
        public SelectMode SelectMode { get; set; }
        public TALDANEX.Frame.Application Application { get; set; }

        public Mapsheet()
        {
            View = View.Details;
        }

        public void AddColumns(string name, string text, int width, bool sortable, bool checkable)
        {
            AddColumns(name, null, text, width, sortable, checkable);
        }

        /// <summary>
        /// Adds a column with its name, header image, text and width; the stand-in keeps no sorting or check boxes.
        /// </summary>
        public void AddColumns(string name, Image image, string text, int width, bool sortable, bool checkable)
        {
            ColumnHeader column = Columns.Add(name, text, width);
            if (image != null)
            {
                if (SmallImageList == null)
                {
                    SmallImageList = new ImageList();
                }
                SmallImageList.Images.Add(name, image);
                column.ImageKey = name;
            }
        }
    }
}
