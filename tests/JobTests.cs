/*
 * Each test opens the dialog through TestHost.Run, finds its controls by name and checks what
 * reached the host: addresses, configured variables, and log entries such as fetch, modified and
 * help. The host's fetch is blocked on its gate until a test calls Answer. Steps run before Answer
 * therefore see the dialog while the fetch is still pending, and steps run after it see the
 * fetched list. Checks on the grid read the text the user sees, through Column.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Vector.CANoe.LabVIEWConfigurator.Controls;
using Vector.CANoe.LabVIEWConfigurator.Forms;
using Vector.CANoe.LabVIEWConfigurator.Resources;
using Xunit;
using static LabVIEWConfigurator.Tests.TestHost;

namespace LabVIEWConfigurator.Tests
{
    /// <summary>The jobs of ../shared/jobs.md, through the dialog as the component opens it.</summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit constructs the class again for each fact, so every test starts from TestHost's
        /// default addresses, programs and an empty log.
        /// </summary>
        private readonly TestHost mHost = new TestHost();

        /// <summary>
        /// Reads FormattedValue rather than Value, so a data-type cell gives its description (10
        /// reads as DBL in J1) and a tick cell gives True or False as text.
        /// </summary>
        private static string[] Column(LabVIEWDialog dialog, int column)
        {
            return Get<DataGridView>(dialog, "mGrdVariables").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[column].FormattedValue.ToString()).ToArray();
        }

        [Fact]
        public void J1_OpenShowsTheServiceAndFetchesInWaitMode()
        {
            // The run-time address differs from the design-time one and is switched on, so the
            // checks can tell which box shows which, and the fetch is expected to go to the
            // design-time 127.0.0.1.
            mHost.RunTimeIPAddress = "127.0.0.2";
            mHost.UseRunTimeIPAddress = true;
            LabVIEWDialog shown = null;
            mHost.Run(dialog =>
            {
                shown = dialog;
                Assert.Same(mHost.Window, dialog.Owner);
                Assert.Equal("127.0.0.1", Get<TextBox>(dialog, "mIpAddress").Text);
                Assert.Equal("127.0.0.2", Get<TextBox>(dialog, "mAltIP").Text);
                Assert.True(Get<CheckBox>(dialog, "mChkDifferentRTAddress").Checked);
                Assert.True(Get<TextBox>(dialog, "mAltIP").Enabled);
                // The fetch is still blocked on the gate here, so all these controls are expected
                // to be disabled while the dialog waits.
                foreach (string name in new[] { "mBtnOk", "mBtnCancel", "mBtnApply", "mBtnRefresh", "mIpAddress", "mBtnAll", "mBtnNone", "mGrdVariables" })
                {
                    Assert.False(Get<Control>(dialog, name).Enabled, name);
                }

                mHost.Answer(dialog);
                Assert.Equal(new[] { "fetch 127.0.0.1" }, mHost.Log);
                Assert.Equal(new[] { "Motor speed", "Motor on", "Status" }, Column(dialog, 0));
                // Each SysvarName is expected to be split at the double colon, so Motor::Speed
                // shows Motor in column 1 and Speed in column 2.
                Assert.Equal(new[] { "Motor", "Motor", "Bench" }, Column(dialog, 1));
                Assert.Equal(new[] { "Speed", "On", "Status" }, Column(dialog, 2));
                Assert.Equal(new[] { "DBL", "Boolean", "String" }, Column(dialog, 3));
            });
            // Run closes the dialog after the steps, and the dialog is expected to be disposed by
            // the time Run returns.
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void J2_RefreshFetchesTheTypedAddressAndShowsTheDriverError()
        {
            mHost.Run(dialog =>
            {
                mHost.Answer(dialog);
                var boxes = new List<string>();
                // A message box is modal and would block PerformClick, so this timer finds the
                // box, records its title and text, and closes it while the box's own loop runs.
                using (var closer = new Timer { Interval = 20 })
                {
                    closer.Tick += (sender, e) =>
                    {
                        Form found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                        if (found != null)
                        {
                            // Mono's message box keeps its text in this field.
                            boxes.Add((found.Text + "|" + found.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(found)).Replace("\r", ""));
                            found.Close();
                        }
                    };
                    closer.Start();
                    mHost.LastError = "no answer";
                    Get<TextBox>(dialog, "mIpAddress").Text = "127.0.0.2";
                    Get<Button>(dialog, "mBtnRefresh").PerformClick();
                    WaitFor(() => boxes.Count == 1);
                    Assert.Equal("fetch 127.0.0.2", mHost.Log.Last());
                    Assert.Equal(new[] { "Counter" }, Column(dialog, 0));

                    // A fetch that throws ends wait mode, shows its message and keeps the list.
                    mHost.LastError = null;
                    Get<TextBox>(dialog, "mIpAddress").Text = "127.0.0.9";
                    Get<Button>(dialog, "mBtnRefresh").PerformClick();
                    WaitFor(() => boxes.Count == 2);
                }

                // Carriage returns were stripped when the texts were recorded, so the line break
                // between the message and the error compares as a bare newline.
                Assert.Equal("LabVIEW Configuration|The variables of the LabVIEW program could not be read:\nno answer", boxes[0]);
                Assert.Equal("LabVIEW Configuration|The variables of the LabVIEW program could not be read:\nNo LabVIEW program at 127.0.0.9", boxes[1]);
                Assert.True(Get<Button>(dialog, "mBtnOk").Enabled);
                Assert.Equal(new[] { "Counter" }, Column(dialog, 0));
            });
        }

        [Fact]
        public void J3_TickingAllAndNoneChooseTheVariables()
        {
            mHost.Run(dialog =>
            {
                mHost.Answer(dialog);
                var list = Get<VariablesList>(dialog, "mVariablesList");
                // Row 0 was already ticked by the host's data, so ticking row 1 selects the first
                // two variables in list order.
                Get<DataGridView>(dialog, "mGrdVariables")[4, 1].Value = true;
                Assert.Equal(new[] { "Motor speed", "Motor on" }, list.SelectedVariables.Select(v => v.LabVIEWName));

                Get<Button>(dialog, "mBtnAll").PerformClick();
                Assert.Equal(3, list.SelectedVariables.Count());
                Assert.Equal(new[] { "True", "True", "True" }, Column(dialog, 4));

                Get<Button>(dialog, "mBtnNone").PerformClick();
                Assert.Empty(list.SelectedVariables);
                Assert.Equal(new[] { "False", "False", "False" }, Column(dialog, 4));
            });
        }

        [Fact]
        public void J4_RenameKeepsValidNamesAndRefusesInvalidOrUsedOnes()
        {
            mHost.Run(dialog =>
            {
                mHost.Answer(dialog);
                var grid = Get<DataGridView>(dialog, "mGrdVariables");
                // Edits column 2 of the row, types the name and presses Enter in the editor; a
                // refused edit leaves the cell in edit mode, and its error text is returned,
                // otherwise kept.
                string Rename(int row, string name)
                {
                    grid.CurrentCell = grid[2, row];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = name;
                    PressKey(grid.EditingControl, Keys.Enter);
                    return grid.IsCurrentCellInEditMode ? grid[2, row].ErrorText : "kept";
                }

                // An accepted rename also moves the focus one row down, from row 0 to row 1.
                Assert.Equal("kept", Rename(0, "Velocity"));
                Assert.Equal(1, grid.CurrentCellAddress.Y);
                // 9x begins with a digit, so it fails the identifier check.
                Assert.Equal(GeneralStrings.InvalidSysvarName, Rename(1, "9x"));
                // The refused edit stays open, so it is cancelled before the next attempt.
                grid.CancelEdit();
                // Row 1 shares namespace Motor with row 0, which is now called Velocity.
                Assert.Equal(GeneralStrings.SysvarNameInUse, Rename(1, "Velocity"));
                grid.CancelEdit();
                // Row 1 is in Motor and row 2 in Bench, so Status is accepted in row 1, and row 2
                // may keep its own name Status.
                Assert.Equal("kept", Rename(1, "Status"));
                Assert.Equal("kept", Rename(2, "Status"));
                Assert.Equal(new[] { "Velocity", "Status", "Status" }, Column(dialog, 2));

                // Enter on a cell that is not being edited is expected to move the focus down,
                // from row 0 to row 1.
                grid.CurrentCell = grid[0, 0];
                PressKey(grid, Keys.Enter);
                Assert.Equal(1, grid.CurrentCellAddress.Y);
            });
        }

        [Fact]
        public void J5_TheCheckboxEnablesTheRunTimeAddress()
        {
            mHost.Run(dialog =>
            {
                var check = Get<CheckBox>(dialog, "mChkDifferentRTAddress");
                // Answer is not called, so the fetch stays pending, and the check box is expected
                // to switch the run-time box even so.
                Assert.False(Get<TextBox>(dialog, "mAltIP").Enabled);
                check.Checked = true;
                Assert.True(Get<TextBox>(dialog, "mAltIP").Enabled);
                check.Checked = false;
                Assert.False(Get<TextBox>(dialog, "mAltIP").Enabled);
            });
        }

        [Fact]
        public void J6_ApplyAndOkWriteToTheServiceAndCancelWritesNothing()
        {
            mHost.Run(dialog =>
            {
                mHost.Answer(dialog);
                Get<TextBox>(dialog, "mIpAddress").Text = "127.0.0.2";
                Get<TextBox>(dialog, "mAltIP").Text = "127.0.0.3";
                Get<Button>(dialog, "mBtnApply").PerformClick();
                Assert.True(dialog.Visible);
                Assert.Equal(new[] { "127.0.0.2", "127.0.0.2" }, new[] { mHost.DesignTimeIPAddress, mHost.RunTimeIPAddress });
                Assert.Equal(new[] { "Motor::Speed", "Motor::On", "Bench::Status" }, mHost.Configured.Select(v => v.SysvarName));
                Assert.Equal(new[] { true, false, false }, mHost.Configured.Select(v => v.IsUsed));
                Assert.Equal("modified", mHost.Log.Last());

                Get<CheckBox>(dialog, "mChkDifferentRTAddress").Checked = true;
                Get<Button>(dialog, "mBtnOk").PerformClick();
                Assert.False(dialog.Visible);
                Assert.Equal("127.0.0.3", mHost.RunTimeIPAddress);
                Assert.True(mHost.UseRunTimeIPAddress);
            });

            // Cleared so that the second run can show that Cancel hands nothing to
            // SetConfiguredVariables.
            mHost.Configured = null;
            mHost.Run(dialog =>
            {
                mHost.Answer(dialog);
                Get<TextBox>(dialog, "mIpAddress").Text = "127.0.0.1";
                Get<CheckBox>(dialog, "mChkDifferentRTAddress").Checked = false;
                Get<Button>(dialog, "mBtnCancel").PerformClick();
                Assert.False(dialog.Visible);
            });
            Assert.Null(mHost.Configured);
            // The values written by OK remain, and only Apply and OK logged modified.
            Assert.Equal(new[] { "127.0.0.2", "127.0.0.3" }, new[] { mHost.DesignTimeIPAddress, mHost.RunTimeIPAddress });
            Assert.True(mHost.UseRunTimeIPAddress);
            Assert.Equal(2, mHost.Log.Count(l => l == "modified"));
        }

        [Fact]
        public void J7_F1AndHelpAskForTopic244()
        {
            mHost.Run(dialog =>
            {
                PressKey(Get<TextBox>(dialog, "mIpAddress"), Keys.F1);
                Get<Button>(dialog, "mBtnHelp").PerformClick();
            });
            // Run's own Answer adds a fetch entry after the steps, so only the help entries are
            // compared.
            Assert.Equal(new[] { "help 244", "help 244" }, mHost.Log.Where(l => l.StartsWith("help")));

            // A host that hands in no application gets no help, and the dialog stays open.
            mHost.Run(dialog =>
            {
                // With false, Run hands the component no application, so neither press reaches the
                // log, and the count stays at the two from the first run.
                PressKey(Get<TextBox>(dialog, "mIpAddress"), Keys.F1);
                Get<Button>(dialog, "mBtnHelp").PerformClick();
                Assert.True(dialog.Visible);
            }, false);
            Assert.Equal(2, mHost.Log.Count(l => l.StartsWith("help")));
        }

        [Fact]
        public void J8_TheSizeIsKeptAndClosingWaitsForTheFetch()
        {
            // The first run only resizes the dialog; the second opens a new dialog, which is
            // expected to come back at 700 by 520.
            mHost.Run(dialog => dialog.Size = new Size(700, 520));
            mHost.Run(dialog =>
            {
                Assert.Equal(new Size(700, 520), dialog.Size);
                mHost.Answer(dialog);
                // The gate is shut again so that the refresh's fetch blocks, and a Close during
                // that fetch is expected to leave the dialog visible until Answer lets the fetch
                // end.
                mHost.Gate.Reset();
                Get<Button>(dialog, "mBtnRefresh").PerformClick();
                dialog.Close();
                Assert.True(dialog.Visible);
                mHost.Answer(dialog);
                dialog.Close();
                Assert.False(dialog.Visible);
            });
        }
    }
}
