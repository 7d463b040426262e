// Stand-in for the shared UI helpers (Vector.Common): a captioned group container and the grid
// services that give the grid its common look and keyboard behaviour.
using System.Drawing;
using System.Windows.Forms;
using global::DevExpress.XtraGrid.Views.Grid;

namespace Vector.Common.Forms
{
    /// <summary>A group of controls under a caption.</summary>
    public class TitledGroup : GroupBox
    {
        /// <summary>An image beside the caption; none is drawn by this stand-in.</summary>
        public Image Image { get; set; }

        public bool AutoSizeGroup { get; set; }
    }
}

namespace Vector.Common.DevExpress
{
    /// <summary>Gives a grid the common look.</summary>
    public class XtraGridGeneralService
    {
        private readonly GridView mView;

        public XtraGridGeneralService(GridView view)
        {
            mView = view;
        }

        /// <summary>Tints every other row.</summary>
        public void InitAppearance()
        {
            mView.GridControl.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
        }
    }

    /// <summary>Enter ends the edit and moves to the row below; a shown text editor has its text selected.</summary>
    public class XtraGridKeyboardNavigationService
    {
        private readonly GridView mView;

        public XtraGridKeyboardNavigationService(GridView view)
        {
            mView = view;
        }

        public void GridControlProcessGridKey(KeyEventArgs e)
        {
            MoveDownOnEnter(e);
        }

        public void GridControlEditorKeyDown(KeyEventArgs e)
        {
            MoveDownOnEnter(e);
        }

        public void GridViewShownEditor()
        {
            (mView.ActiveEditor.Control as TextBoxBase)?.SelectAll();
        }

        private void MoveDownOnEnter(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            e.Handled = true;
            DataGridView grid = mView.GridControl;
            Point cell = grid.CurrentCellAddress;
            // A refused edit keeps its editor open and the focus where it is.
            if (grid.EndEdit() && cell.Y + 1 < grid.RowCount)
            {
                grid.CurrentCell = grid[cell.X, cell.Y + 1];
            }
        }
    }
}
