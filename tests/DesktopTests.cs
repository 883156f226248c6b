/*
 * Tests Form1 by running it in a real message loop through Application.Run and driving it from its
 * Shown handler. Each test finds controls by their displayed text and clicks buttons. Run captures
 * any exception from the steps and rethrows it after the loop ends, so xUnit sees the failure. The
 * form is closed afterwards unless a step has already disposed it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lumina_os_b40;
using Xunit;

// The tests share one UI thread and Application's global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DesktopTests
{
    // Runs Form1 as Program does and drives it from its Shown event.
    static void Run(Func<Form1, Task> steps)
    {
        var form = new Form1();
        ExceptionDispatchInfo error = null;
        form.Shown += async (s, e) =>
        {
            // Capturing keeps the original stack trace, and it stops a throw inside this async
            // handler from escaping into the message loop instead of reaching the test.
            try { await steps(form); } catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            // ShutdownEndsProgram already disposes the form, so Close is skipped there.
            if (!form.IsDisposed) form.Close();
        };
        Application.Run(form);
        error?.Throw();
    }

    /// <summary>
    /// Depth-first search of the whole control tree that returns the first control whose Text
    /// matches, or null if none does.
    /// </summary>
    static Control Find(Control root, string text)
    {
        foreach (Control c in root.Controls)
        {
            if (c.Text == text) return c;
            var found = Find(c, text);
            if (found != null) return found;
        }
        return null;
    }

    static void Click(Control root, string text) => ((Button)Find(root, text)).PerformClick();

    [Fact]
    public void BootSplashShowsThenHides() => Run(async form =>
    {
        // The desktop is laid out on the full screen: taskbar 75 px above the bottom, menu on screen.
        Assert.Equal(Screen.PrimaryScreen.Bounds.Height - 75, Find(form, "🔶").Parent.Top);
        Assert.True(Find(form, "🔄 Restart").Parent.Top >= 0);
        Assert.True(form.Controls["Boot"].Visible);
        // Awaiting yields to the message loop, so the form keeps handling events while the test
        // waits.
        await Task.Delay(3000);
        Assert.False(form.Controls["Boot"].Visible);
    });

    [Fact]
    public void StartButtonTogglesMenu() => Run(async form =>
    {
        var menu = Find(form, "🔄 Restart").Parent;
        Click(form, "🔶");
        Assert.True(menu.Visible);
        Click(form, "🔶");
        Assert.False(menu.Visible);
    });

    [Fact]
    public void ShutdownEndsProgram() => Run(async form =>
    {
        Click(form, "🔶");
        Click(form, "📴 Zamknij System");
        Assert.True(form.IsDisposed);
    });

    [Fact]
    public void AboutShowsMessageBox() => Run(async form =>
    {
        int openWhileShown = 0;
        // The modal dialog opened by the click runs its own loop, which still dispatches this
        // Tick. The handler records the open form count, then closes the form that isn't the
        // desktop so the click can return.
        var timer = new Timer { Interval = 500 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            openWhileShown = Application.OpenForms.Count;
            Application.OpenForms.Cast<Form>().First(f => f != form).Close();
        };
        timer.Start();
        Click(form, "🔶");
        Click(form, "ℹ️ O Lumina OS");
        Assert.Equal(2, openWhileShown);
    });

    [Fact]
    public void SettingsSetNavyAndClose() => Run(async form =>
    {
        Click(form, "⚙️");
        var window = Find(form, "USTAWIENIA b40").Parent;
        Click(window, "Ciemny Granat");
        Assert.Equal(Color.FromArgb(10, 20, 40), form.BackColor);
        Click(window, "Zamknij");
        Assert.DoesNotContain(window, form.Controls.Cast<Control>());
    });

    [Fact]
    public void BrowserSearchesAndCloses() => Run(async form =>
    {
        Click(form, "🏢");
        var url = Find(form, "google.com");
        // The text box sits one container below the window, hence the two Parent steps.
        var window = url.Parent.Parent;
        Click(window, "Szukaj");
        url.Text = "lumina os";
        Click(window, "Szukaj");
        Click(window, "X");
        Assert.DoesNotContain(window, form.Controls.Cast<Control>());
    });
}
