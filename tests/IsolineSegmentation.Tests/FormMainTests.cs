/*
 * Drives the main form through its private controls, which TestMeshes.Field reads by reflection
 * from fields declared on FormMain, and checks that buttons and tab changes alter what the form
 * shows. Each test builds its form in a using block so it is disposed afterwards, and shows it
 * before clicking anything. The tests cover the two panel toggles, clearing the output box, and
 * keeping the mesh view and property grid in step with the selected tab as tabs close.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace IsolineSegmentation.Tests
{
    public class FormMainTests
    {
        static void Click(FormMain form, string button)
        {
            TestMeshes.Field<Button>(form, button).PerformClick();
        }

        [Fact]
        public void PanelButtonsHideAndShowThePanels()
        {
            using (FormMain form = new FormMain())
            {
                // Showing the form makes its buttons visible, which PerformClick needs before it
                // raises Click.
                form.Show();
                SplitContainer right = TestMeshes.Field<SplitContainer>(form, "splitContainer1");
                SplitContainer down = TestMeshes.Field<SplitContainer>(form, "splitContainer2");

                // The first click on each toggle must collapse its panel; the second click must
                // bring it back.
                Click(form, "buttonShowHideRightPanel");
                Click(form, "buttonShowHideDownPanel");
                Assert.True(right.Panel2Collapsed && down.Panel2Collapsed);
                Click(form, "buttonShowHideRightPanel");
                Click(form, "buttonShowHideDownPanel");
                Assert.False(right.Panel2Collapsed || down.Panel2Collapsed);
            }
        }

        [Fact]
        public void ClearEmptiesTheOutputBox()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                form.OutputText("Solve harmonic field 0...", true);
                TextBox output = TestMeshes.Field<TextBox>(form, "textBoxOutputText");
                // The test expects the text to be followed by one Environment.NewLine when the
                // second argument is true.
                Assert.Equal("Solve harmonic field 0..." + Environment.NewLine, output.Text);

                Click(form, "buttonClearOutputText");
                Assert.Equal("", output.Text);
            }
        }

        [Fact]
        public void TabsShowTheirRecordAndClosingOneShowsTheNextOrNone()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                TabControl tabs = TestMeshes.Field<TabControl>(form, "tabControlMain");
                MeshView view = TestMeshes.Field<MeshView>(form, "meshView1");
                PropertyGrid grid = TestMeshes.Field<PropertyGrid>(form, "propertyGrid1");
                // Each record wraps its own mesh, so Assert.Same can tell the three apart by
                // reference.
                MeshRecord first = new MeshRecord(TestMeshes.Dumbbell());
                MeshRecord second = new MeshRecord(TestMeshes.Dumbbell());
                MeshRecord third = new MeshRecord(TestMeshes.Dumbbell());
                // The record is kept in each page's Tag, and the form must read it from there when
                // the selection changes.
                tabs.TabPages.Add(new TabPage("first") { Tag = first });
                tabs.TabPages.Add(new TabPage("second") { Tag = second });
                tabs.TabPages.Add(new TabPage("third") { Tag = third });

                tabs.SelectedIndex = 2;
                Assert.Same(third, view.MeshRecord);
                Assert.Same(third, grid.SelectedObject);

                // Closing the selected last tab must select and show the tab before it.
                Click(form, "buttonCloseModel");
                Assert.Same(second, view.MeshRecord);
                // Closing the first tab leaves the selected index at 0, and the second shows.
                tabs.SelectedIndex = 0;
                Click(form, "buttonCloseModel");
                Assert.Same(second, view.MeshRecord);
                Assert.Same(second, grid.SelectedObject);
                // Closing the only remaining tab must leave both the view and the grid with
                // nothing.
                Click(form, "buttonCloseModel");
                Assert.Null(view.MeshRecord);
                Assert.Null(grid.SelectedObject);
            }
        }
    }
}
