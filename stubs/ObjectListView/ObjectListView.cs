// Stand-in for the ObjectListView library (BrightIdeasSoftware), which is not served here: a small
// ListView in virtual mode that shows model objects as rows, each cell the value of its column's
// AspectName property. Only the members that MigrateToGmail uses.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public bool FillsFreeSpace { get; set; }
        public Rectangle? CellPadding { get; set; }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour { None, Submenu }

        readonly List<object> objects = new List<object>();

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public bool HeaderWordWrap { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        /// <summary>
        /// Only stored: unlike the ObjectListView library, setting it here does not change how tall
        /// rows are drawn.
        /// </summary>
        public int RowHeight { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }

        public void AddObjects(ICollection modelObjects)
        {
            foreach (object model in modelObjects)
            {
                objects.Add(model);
            }
            VirtualListSize = objects.Count;
        }

        public void AddObject(object modelObject)
        {
            AddObjects(new[] { modelObject });
        }

        public void RefreshObject(object modelObject)
        {
            int index = objects.IndexOf(modelObject);
            if (index >= 0)
            {
                RedrawItems(index, index, false);
            }
        }

        public int GetItemCount()
        {
            return objects.Count;
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            object model = objects[e.ItemIndex];
            e.Item = new ListViewItem();
            for (int i = 0; i < Columns.Count; i++)
            {
                // Only a single property name is looked up, and a missing one gives an empty cell.
                // The library also follows dotted aspect names such as Owner.Name.
                object value = model.GetType().GetProperty(((OLVColumn)Columns[i]).AspectName)?.GetValue(model, null);
                string text = value == null ? "" : value.ToString();
                if (i == 0)
                {
                    e.Item.Text = text;
                }
                else
                {
                    e.Item.SubItems.Add(text);
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class FastObjectListView : ObjectListView
    {
    }
}
