/*
 * Tests UiMenu directly. The menu is filled with rows named "Job 0", "Job 1" and so on, and
 * controls are fed through Game.ControlsPressed.
 */
using System.Linq;
using GTA;
using Xunit;

public class UiMenuTests : InTempFolder
{
    private static UiMenu Menu(int items)
    {
        var menu = new UiMenu("Jobs") { Visible = true };
        for (var i = 0; i < items; i++)
        {
            menu.AddItem("Job " + i, "");
        }
        return menu;
    }

    private static void Press(UiMenu menu, Control control, int times)
    {
        for (var i = 0; i < times; i++)
        {
            Game.ControlsPressed.Add(control);
            menu.ProcessKey();
            // Clearing the control after each ProcessKey call makes each loop pass count as
            // exactly one press.
            Game.ControlsPressed.Clear();
        }
    }

    [Fact]
    public void TheSelectionStopsAtTheTopAndTheBottom()
    {
        var menu = Menu(3);
        Press(menu, Control.FrontendUp, 1);
        Assert.Equal(0, menu.CurrentSelection);
        Press(menu, Control.FrontendDown, 5);
        // The selection is clamped at both ends. Up from 0 stays at 0, and five downs in three
        // rows stop at 2.
        Assert.Equal(2, menu.CurrentSelection);
    }

    [Fact]
    public void TheVisibleRowsFollowTheSelection()
    {
        var menu = Menu(12);
        Press(menu, Control.FrontendDown, 11);
        Press(menu, Control.FrontendUp, 10);
        menu.Draw();

        var rows = Output.ToString().Split('\n').Where(l => l.Contains("Job ")).ToArray();
        // With 12 rows, 11 downs reach row 11 and 10 ups return to row 1. At most ten rows are
        // drawn, from Job 1 to Job 10. The selected row is drawn in Black and the others in
        // WhiteSmoke.
        Assert.Equal(10, rows.Length);
        Assert.Equal("[Black] Job 1", rows[0].Trim());
        Assert.Equal("[WhiteSmoke] Job 10", rows[9].Trim());
    }
}
