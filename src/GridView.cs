/*
 * Keeps a list of rows and rebinds the DataGridView to it after every change, so the grid shows
 * what the list holds.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>A grid that shows the rows of its Datas list.</summary>
    public class GridView<T> : DataGridView
    {
        List<T> datas = new List<T>();

        public List<T> Datas
        {
            get => datas;
            set
            {
                // The caller's list object itself becomes the data, so changes made to it outside
                // AddData or ClearData show only at the next Reload.
                datas = value;
                Reload();
            }
        }

        public void AddData(T data)
        {
            datas.Add(data);
            Reload();
        }

        public void ClearData()
        {
            datas.Clear();
            Reload();
        }

        void Reload()
        {
            // The grid stays bound to the same list object, and a List<T> raises no change events,
            // so DataSource is cleared first to make the grid rebuild its rows.
            DataSource = null;
            DataSource = datas;
        }
    }
}
