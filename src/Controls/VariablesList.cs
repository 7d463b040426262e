/*
 * A user control that lists Variable rows in a DevExpress grid, where the user ticks which rows to
 * use and edits their system variable names. The grid is bound once to a single BindingList. The
 * Variables setter refills that same list, and SelectedVariables reads the ticked rows back out of
 * it. The All and None buttons set IsUsed on every row. Edits to the SysvarName column are checked
 * for a valid name and for no clash within the row's namespace. Key and editor events are handed
 * to a shared keyboard navigation service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Vector.CANoe.LabVIEWConfigurator.Resources;
using Vector.CANoe.LabVIEWConfigurator.Sources;
using Vector.Common.DevExpress;

namespace Vector.CANoe.LabVIEWConfigurator.Controls
{
    public class VariablesList : UserControl
    {
        private readonly XtraGridKeyboardNavigationService mUtilityFunctionKeyboard;
        private readonly BindingList<Variable> mVariables;
        private IContainer components;
        private Button mBtnNone;
        private Button mBtnAll;
        private GridControl mGrdVariables;
        private GridView mGrdViewVariables;
        private GridColumn colLVName;
        private GridColumn colDatatype;
        private GridColumn colUsed;
        private RepositoryItemCheckEdit columEditCheck;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private GridColumn colSVName;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private GridColumn colNamespace;

        public IEnumerable<Variable> SelectedVariables
        {
            // Returns a new list of the rows ticked at the time of the call, so later ticks do not
            // change a list already returned.
            get { return mVariables.Where(entry => entry.IsUsed).ToList(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<Variable> Variables
        {
            get { return mVariables; }
            // Clears and refills the existing BindingList rather than replacing it, so the grid
            // binding made in the constructor stays valid; a null value throws in the foreach.
            set
            {
                mVariables.Clear();
                foreach (Variable variable in value)
                {
                    mVariables.Add(variable);
                }
                mGrdViewVariables.BestFitColumns();
            }
        }

        public VariablesList()
        {
            InitializeComponent();
            mVariables = new BindingList<Variable>();
            mGrdVariables.DataSource = mVariables;
            XtraGridGeneralService generalService = new XtraGridGeneralService(mGrdViewVariables);
            // Kept in a field because the three key and editor handlers forward to it; the general
            // service is only needed once, for InitAppearance.
            mUtilityFunctionKeyboard = new XtraGridKeyboardNavigationService(mGrdViewVariables);
            generalService.InitAppearance();
            mGrdVariables.ProcessGridKey += OnGrdVariablesProcessGridKey;
            mGrdVariables.EditorKeyDown += OnGrdVariablesEditorKeyDown;
            mGrdViewVariables.ShownEditor += OnGrdViewVariablesShownEditor;
            mGrdViewVariables.ValidatingEditor += OnGrdViewVariablesValidatingEditor;
            mGrdViewVariables.BestFitColumns();
        }

        /// <summary>
        /// Only SysvarName edits are checked; e.Valid is set first so every early return accepts
        /// the edit.
        /// </summary>
        private void OnGrdViewVariablesValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            e.Valid = true;
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            Variable curData = view.GetRow(view.FocusedRowHandle) as Variable;
            if (curData == null)
            {
                return;
            }

            if (view.FocusedColumn == colSVName)
            {
                if (!Utils.CheckIsValidSysvarName(e.Value.ToString()))
                {
                    e.ErrorText = GeneralStrings.InvalidSysvarName;
                    e.Valid = false;
                    return;
                }

                // Without this comparison, committing an unchanged name would find the row itself
                // in the Any check and be rejected as in use.
                string oldValue = view.ActiveEditor.OldEditValue.ToString();
                if (e.Value.ToString() != oldValue)
                {
                    // Names clash only inside the focused row's namespace, by exact string match:
                    // "Speed" in N1 and "Speed" in N2 both pass, and "speed" does not clash with
                    // "Speed".
                    if (mVariables.Any(sv => sv.SysvarName == e.Value.ToString() && sv.Namespace == curData.Namespace))
                    {
                        e.ErrorText = GeneralStrings.SysvarNameInUse;
                        e.Valid = false;
                    }
                }
            }
        }

        private void OnGrdVariablesProcessGridKey(object sender, KeyEventArgs e)
        {
            mUtilityFunctionKeyboard.GridControlProcessGridKey(e);
        }

        private void OnGrdVariablesEditorKeyDown(object sender, KeyEventArgs e)
        {
            mUtilityFunctionKeyboard.GridControlEditorKeyDown(e);
        }

        private void OnGrdViewVariablesShownEditor(object sender, EventArgs e)
        {
            mUtilityFunctionKeyboard.GridViewShownEditor();
        }

        private void OnBtnNoneClick(object sender, EventArgs e)
        {
            foreach (Variable variable in mVariables)
            {
                variable.IsUsed = false;
            }
            // Re-reads the rows so the grid shows the IsUsed values just written.
            mGrdVariables.RefreshDataSource();
        }

        private void OnBtnAllClick(object sender, EventArgs e)
        {
            foreach (Variable variable in mVariables)
            {
                variable.IsUsed = true;
            }
            mGrdVariables.RefreshDataSource();
        }

        /// <summary>
        /// Sets the two buttons and the grid together; the control itself stays enabled.
        /// </summary>
        public void SetControlsEnabled(bool enabled)
        {
            mBtnAll.Enabled = enabled;
            mBtnNone.Enabled = enabled;
            mGrdVariables.Enabled = enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only SysvarName and IsUsed are editable; the name, namespace and datatype columns are
        /// read-only. Tab does not move between cells, and texts, sizes and the datatype combo
        /// items come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VariablesList));
            this.mBtnNone = new Button();
            this.mBtnAll = new Button();
            this.mGrdVariables = new GridControl();
            this.mGrdViewVariables = new GridView();
            this.colLVName = new GridColumn();
            this.colNamespace = new GridColumn();
            this.colSVName = new GridColumn();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.colDatatype = new GridColumn();
            this.repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            this.colUsed = new GridColumn();
            this.columEditCheck = new RepositoryItemCheckEdit();
            ((ISupportInitialize)(this.mGrdVariables)).BeginInit();
            ((ISupportInitialize)(this.mGrdViewVariables)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((ISupportInitialize)(this.columEditCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // mBtnNone
            // 
            resources.ApplyResources(this.mBtnNone, "mBtnNone");
            this.mBtnNone.Name = "mBtnNone";
            this.mBtnNone.UseVisualStyleBackColor = true;
            this.mBtnNone.Click += new EventHandler(this.OnBtnNoneClick);
            // 
            // mBtnAll
            // 
            resources.ApplyResources(this.mBtnAll, "mBtnAll");
            this.mBtnAll.Name = "mBtnAll";
            this.mBtnAll.UseVisualStyleBackColor = true;
            this.mBtnAll.Click += new EventHandler(this.OnBtnAllClick);
            // 
            // mGrdVariables
            // 
            resources.ApplyResources(this.mGrdVariables, "mGrdVariables");
            this.mGrdVariables.EmbeddedNavigator.Margin = ((Padding)(resources.GetObject("mGrdVariables.EmbeddedNavigator.Margin")));
            this.mGrdVariables.LookAndFeel.Style = LookAndFeelStyle.Style3D;
            this.mGrdVariables.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGrdVariables.LookAndFeel.UseWindowsXPTheme = true;
            this.mGrdVariables.MainView = this.mGrdViewVariables;
            this.mGrdVariables.Name = "mGrdVariables";
            this.mGrdVariables.RepositoryItems.AddRange(new RepositoryItem[] {
            this.columEditCheck,
            this.repositoryItemImageComboBox1,
            this.repositoryItemTextEdit1});
            this.mGrdVariables.ViewCollection.AddRange(new BaseView[] {
            this.mGrdViewVariables});
            // 
            // mGrdViewVariables
            // 
            this.mGrdViewVariables.Columns.AddRange(new GridColumn[] {
            this.colLVName,
            this.colNamespace,
            this.colSVName,
            this.colDatatype,
            this.colUsed});
            this.mGrdViewVariables.GridControl = this.mGrdVariables;
            this.mGrdViewVariables.Name = "mGrdViewVariables";
            this.mGrdViewVariables.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGrdViewVariables.OptionsCustomization.AllowFilter = false;
            this.mGrdViewVariables.OptionsCustomization.AllowGroup = false;
            this.mGrdViewVariables.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGrdViewVariables.OptionsFilter.AllowFilterEditor = false;
            this.mGrdViewVariables.OptionsFind.AllowFindPanel = false;
            this.mGrdViewVariables.OptionsLayout.Columns.StoreAllOptions = true;
            this.mGrdViewVariables.OptionsLayout.Columns.StoreAppearance = true;
            this.mGrdViewVariables.OptionsLayout.StoreAllOptions = true;
            this.mGrdViewVariables.OptionsLayout.StoreAppearance = true;
            this.mGrdViewVariables.OptionsNavigation.UseTabKey = false;
            this.mGrdViewVariables.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mGrdViewVariables.OptionsView.EnableAppearanceEvenRow = true;
            this.mGrdViewVariables.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.mGrdViewVariables.OptionsView.ShowGroupPanel = false;
            this.mGrdViewVariables.OptionsView.ShowIndicator = false;
            // 
            // colLVName
            // 
            resources.ApplyResources(this.colLVName, "colLVName");
            this.colLVName.FieldName = "LabVIEWName";
            this.colLVName.Name = "colLVName";
            this.colLVName.OptionsColumn.AllowEdit = false;
            this.colLVName.OptionsColumn.ReadOnly = true;
            // 
            // colNamespace
            // 
            resources.ApplyResources(this.colNamespace, "colNamespace");
            this.colNamespace.FieldName = "Namespace";
            this.colNamespace.Name = "colNamespace";
            this.colNamespace.OptionsColumn.AllowEdit = false;
            this.colNamespace.OptionsColumn.ReadOnly = true;
            // 
            // colSVName
            // 
            resources.ApplyResources(this.colSVName, "colSVName");
            this.colSVName.ColumnEdit = this.repositoryItemTextEdit1;
            this.colSVName.FieldName = "SysvarName";
            this.colSVName.Name = "colSVName";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colDatatype
            // 
            resources.ApplyResources(this.colDatatype, "colDatatype");
            this.colDatatype.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colDatatype.FieldName = "Datatype";
            this.colDatatype.Name = "colDatatype";
            this.colDatatype.OptionsColumn.AllowEdit = false;
            this.colDatatype.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items6"), resources.GetObject("repositoryItemImageComboBox1.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items8")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items9"), resources.GetObject("repositoryItemImageComboBox1.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items11")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items12"), resources.GetObject("repositoryItemImageComboBox1.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items14")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items15"), resources.GetObject("repositoryItemImageComboBox1.Items16"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items17")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items18"), resources.GetObject("repositoryItemImageComboBox1.Items19"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items20")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items21"), resources.GetObject("repositoryItemImageComboBox1.Items22"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items23")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items24"), resources.GetObject("repositoryItemImageComboBox1.Items25"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items26")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items27"), resources.GetObject("repositoryItemImageComboBox1.Items28"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items29")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items30"), resources.GetObject("repositoryItemImageComboBox1.Items31"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items32")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items33"), resources.GetObject("repositoryItemImageComboBox1.Items34"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items35")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items36"), resources.GetObject("repositoryItemImageComboBox1.Items37"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items38")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items39"), resources.GetObject("repositoryItemImageComboBox1.Items40"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items41")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items42"), resources.GetObject("repositoryItemImageComboBox1.Items43"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items44")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items45"), resources.GetObject("repositoryItemImageComboBox1.Items46"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items47")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items48"), resources.GetObject("repositoryItemImageComboBox1.Items49"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items50")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items51"), resources.GetObject("repositoryItemImageComboBox1.Items52"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items53")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items54"), resources.GetObject("repositoryItemImageComboBox1.Items55"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items56")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items57"), resources.GetObject("repositoryItemImageComboBox1.Items58"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items59")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items60"), resources.GetObject("repositoryItemImageComboBox1.Items61"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items62")))),
            new ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items63"), resources.GetObject("repositoryItemImageComboBox1.Items64"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items65"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // colUsed
            // 
            resources.ApplyResources(this.colUsed, "colUsed");
            this.colUsed.ColumnEdit = this.columEditCheck;
            this.colUsed.FieldName = "IsUsed";
            this.colUsed.Name = "colUsed";
            // 
            // columEditCheck
            // 
            resources.ApplyResources(this.columEditCheck, "columEditCheck");
            this.columEditCheck.Name = "columEditCheck";
            // 
            // VariablesList
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.mBtnNone);
            this.Controls.Add(this.mBtnAll);
            this.Controls.Add(this.mGrdVariables);
            resources.ApplyResources(this, "$this");
            this.Name = "VariablesList";
            ((ISupportInitialize)(this.mGrdVariables)).EndInit();
            ((ISupportInitialize)(this.mGrdViewVariables)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((ISupportInitialize)(this.columEditCheck)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
