// Stand-in for the DevExpress grid and editors (not served by any registry): only the members that
// the configurator calls, handing the work on to Windows Forms' DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Style3D
    }

    /// <summary>
    /// Only holds the three settings, and nothing in this stub reads them, whereas DevExpress's
    /// UserLookAndFeel decides how its controls are painted.
    /// </summary>
    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>This stand-in's base of the named parts that the designer sets up.</summary>
    public class DesignedComponent : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The in-place editor that the grid shows.</summary>
    public class BaseEdit
    {
        /// <summary>
        /// Here the editor only wraps the DataGridView's editing control, whereas DevExpress's
        /// BaseEdit is itself a control.
        /// </summary>
        public BaseEdit(Control control, object oldEditValue)
        {
            Control = control;
            OldEditValue = oldEditValue;
        }

        public Control Control { get; }

        /// <summary>The cell's value before the edit.</summary>
        public object OldEditValue { get; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; }
        public object Value { get; }
        public int ImageIndex { get; }
    }

    /// <summary>An edit about to be saved: Valid false refuses it and shows ErrorText.</summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Says how a column's cells are shown and edited.</summary>
    public class RepositoryItem : DesignedComponent
    {
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    /// <summary>A tick box bound to the field.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    /// <summary>Shows the description of the item whose value equals the cell's value.</summary>
    public class RepositoryItemImageComboBox : RepositoryItem
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public List<ImageComboBoxItem> Items { get; } = new List<ImageComboBoxItem>();
    }
}

namespace DevExpress.XtraGrid
{
    public class ControlNavigator
    {
        public Padding Margin { get; set; }
    }

    /// <summary>Shows the rows of its DataSource in the columns of its main view.</summary>
    public class GridControl : DataGridView
    {
        private readonly ToolTip mErrorTip = new ToolTip();

        /// <summary>
        /// The grid is a DataGridView here, unlike DevExpress's GridControl; these settings hide
        /// the new-row line and the row headers and stop columns from being generated from the
        /// bound list.
        /// </summary>
        public GridControl()
        {
            BackgroundColor = SystemColors.Window;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
        }

        /// <summary>A key pressed while the grid has the focus.</summary>
        public event KeyEventHandler ProcessGridKey;

        /// <summary>A key pressed in the in-place editor.</summary>
        public event KeyEventHandler EditorKeyDown;

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public BaseView MainView { get; set; }

        private GridView View => (GridView)MainView;

        /// <summary>Binds the list to the main view's visible columns, in their VisibleIndex order.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                // Columns are built only when DataSource is set, from the view's visible columns,
                // so columns or column options changed afterwards are not shown until DataSource
                // is set again, whereas DevExpress's grid follows its view's columns at any time.
                Columns.Clear();
                foreach (GridColumn column in View.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                {
                    DataGridViewColumn shown = column.ColumnEdit is RepositoryItemCheckEdit
                        ? new DataGridViewCheckBoxColumn()
                        : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    shown.DataPropertyName = column.FieldName;
                    shown.HeaderText = column.Caption;
                    shown.ReadOnly = column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit;
                    shown.Tag = column;
                    Columns.Add(shown);
                }
                base.DataSource = value;
            }
        }

        /// <summary>Rereads the rows after their items were changed directly.</summary>
        public void RefreshDataSource()
        {
            ((CurrencyManager)BindingContext[DataSource]).Refresh();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var e = new KeyEventArgs(keyData);
            (IsCurrentCellInEditMode ? EditorKeyDown : ProcessGridKey)?.Invoke(this, e);
            if (!e.Handled && keyData == Keys.Enter)
            {
                // Left to the grid, Enter ends the edit of the focused cell, or else starts one.
                if (IsCurrentCellInEditMode)
                {
                    EndEdit();
                }
                else
                {
                    BeginEdit(true);
                }
                return true;
            }
            return e.Handled || base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            View.ShowEditor(new BaseEdit(e.Control, CurrentCell.Value));
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            if (IsCurrentCellInEditMode)
            {
                var check = View.ValidateEditor(e.FormattedValue);
                Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = check.Valid ? "" : check.ErrorText;
                e.Cancel = !check.Valid;
                if (e.Cancel)
                {
                    Rectangle cell = GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    mErrorTip.Show(check.ErrorText, this, cell.Left, cell.Bottom);
                }
                else
                {
                    mErrorTip.Hide(this);
                }
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var edit = (Columns[e.ColumnIndex].Tag as GridColumn)?.ColumnEdit as RepositoryItemImageComboBox;
            ImageComboBoxItem item = edit?.Items.FirstOrDefault(i => Equals(i.Value, e.Value));
            if (item != null)
            {
                e.Value = item.Description;
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class ColumnOptions
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public RepositoryItem ColumnEdit { get; set; }
        public ColumnOptions OptionsColumn { get; } = new ColumnOptions();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Never
    }

    public class BaseView : DesignedComponent
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    // The option groups below are only assigned by the configurator.
    public class BehaviorOptions
    {
        public bool ImmediateUpdateRowPosition { get; set; }
    }

    public class CustomizationOptions
    {
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowQuickHideColumns { get; set; }
    }

    public class FilterOptions
    {
        public bool AllowFilterEditor { get; set; }
    }

    public class FindOptions
    {
        public bool AllowFindPanel { get; set; }
    }

    public class ColumnLayoutOptions
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }

    public class LayoutOptions : ColumnLayoutOptions
    {
        public ColumnLayoutOptions Columns { get; } = new ColumnLayoutOptions();
    }

    public class NavigationOptions
    {
        public bool UseTabKey { get; set; }
    }

    public class SelectionOptions
    {
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class ViewOptions
    {
        public bool EnableAppearanceEvenRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
    }

    /// <summary>The columns of a GridControl and its focused cell and editor.</summary>
    public class GridView : BaseView
    {
        public GridControl GridControl { get; set; }
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public BehaviorOptions OptionsBehavior { get; } = new BehaviorOptions();
        public CustomizationOptions OptionsCustomization { get; } = new CustomizationOptions();
        public FilterOptions OptionsFilter { get; } = new FilterOptions();
        public FindOptions OptionsFind { get; } = new FindOptions();
        public LayoutOptions OptionsLayout { get; } = new LayoutOptions();
        public NavigationOptions OptionsNavigation { get; } = new NavigationOptions();
        public SelectionOptions OptionsSelection { get; } = new SelectionOptions();
        public ViewOptions OptionsView { get; } = new ViewOptions();

        public event EventHandler ShownEditor;
        public event EventHandler<BaseContainerValidateEditorEventArgs> ValidatingEditor;

        public int FocusedRowHandle => GridControl.CurrentCellAddress.Y;
        public GridColumn FocusedColumn => GridControl.CurrentCell?.OwningColumn.Tag as GridColumn;
        public BaseEdit ActiveEditor { get; private set; }

        public object GetRow(int rowHandle)
        {
            return rowHandle < 0 ? null : GridControl.Rows[rowHandle].DataBoundItem;
        }

        public void BestFitColumns()
        {
            GridControl.AutoResizeColumns();
        }

        /// <summary>
        /// Called by the grid once its own editor is already showing, and it only stores the editor
        /// and raises ShownEditor, unlike DevExpress's parameterless ShowEditor, which opens the
        /// editor of the focused cell.
        /// </summary>
        internal void ShowEditor(BaseEdit editor)
        {
            ActiveEditor = editor;
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        internal BaseContainerValidateEditorEventArgs ValidateEditor(object value)
        {
            var e = new BaseContainerValidateEditorEventArgs(value) { Valid = true };
            ValidatingEditor?.Invoke(this, e);
            return e;
        }
    }
}
