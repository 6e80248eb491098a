/*
 * xUnit tests that drive the forms through the shared MyProject instances. They cover startup with
 * Form1 as the main form, switching to Form2 and back, clipboard copying, printing to a PDF
 * printer, and the error message when no printer is reachable. WinForms timers tick inside the
 * message loop pumped by Application.Run or a modal dialog, so the tests use them to inspect and
 * close windows while the code under test blocks. Dispose disposes both default forms, so the next
 * test gets new ones.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DosiMed;
using DosiMed.My;
using Xunit;

public class ProgrammTests : IDisposable
{
    // Jeder Test beginnt mit neuen Standardinstanzen von Form1 und Form2.
    public void Dispose()
    {
        // Reading the property creates a form if none exists, so this may build an instance only
        // to dispose it. Either way, the next test's read makes a new one.
        MyProject.Forms.Form1.Dispose();
        MyProject.Forms.Form2.Dispose();
    }

    [Fact]
    public void Start_ZeigtForm1ZuerstUndEndetMitIhremSchliessen()
    {
        Form first = null;
        bool visible = false, ranOn = false;
        var timer = new System.Windows.Forms.Timer { Interval = 500 };
        timer.Tick += (s, e) =>
        {
            // The first tick records the open form and closes it. A second tick happens only if
            // Run has not returned. That counts as a failure, and the tick then closes every form
            // so the test ends.
            if (first is null)
            {
                first = Application.OpenForms[0];
                visible = first.Visible;
                first.Close();
                return;
            }
            // Der Lauf hätte mit dem Schließen enden sollen: alles schließen, damit der Test nicht hängt.
            ranOn = true;
            timer.Stop();
            foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
                form.Close();
        };
        timer.Start();

        // Blocks until the main form closes, because ShutdownStyle is AfterMainFormCloses. The
        // timer ticks from within this loop.
        MyProject.Application.Run(new string[0]);
        timer.Stop();

        Assert.IsType<Form1>(first);
        Assert.True(visible);
        Assert.False(ranOn);
    }

    [Fact]
    public void Weiter_VerstecktForm1UndZeigtForm2()
    {
        var form1 = MyProject.Forms.Form1;
        form1.Show();

        form1.Button1.PerformClick();

        Assert.False(form1.Visible);
        Assert.True(MyProject.Forms.Form2.Visible);
    }

    [Fact]
    public void Zurück_ZeigtDieselbeForm1UndWeiterDieselbeForm2MitText()
    {
        var form1 = MyProject.Forms.Form1;
        form1.Show();
        form1.Button1.PerformClick();
        var form2 = MyProject.Forms.Form2;
        form2.TextBox1.Text = "Dosis 5 mg";

        // Zurück is expected to show the same Form1 instance, and Weiter afterwards the same Form2
        // with its text kept. This means the forms are hidden, not disposed.
        form2.ZurückToolStripMenuItem.PerformClick();
        Assert.False(form2.Visible);
        Assert.Same(form1, MyProject.Forms.Form1);
        Assert.True(form1.Visible);

        form1.Button1.PerformClick();
        Assert.Same(form2, MyProject.Forms.Form2);
        Assert.True(form2.Visible);
        Assert.Equal("Dosis 5 mg", form2.TextBox1.Text);
    }

    [Fact]
    public void Zwischenablage_ErhältDenTextUndWirdBeiLeeremTextGeleert()
    {
        var form2 = MyProject.Forms.Form2;
        form2.TextBox1.Text = "Dosis 5 mg";
        form2.InDieZwischenablageKopierenToolStripMenuItem.PerformClick();
        Assert.Equal("Dosis 5 mg", Clipboard.GetText());

        form2.TextBox1.Text = "";
        form2.InDieZwischenablageKopierenToolStripMenuItem.PerformClick();
        // Copying an empty text must leave the clipboard without text, rather than keeping the
        // previous value.
        Assert.False(Clipboard.ContainsText());
    }

    [Fact]
    public void Drucken_SchreibtDenTextAufDenPdfDrucker()
    {
        var text = PrintToPdf("Zeile eins\r\nZeile zwei");
        // Blank lines and form-feed lines from pdftotext are dropped, so only the two printed
        // lines are compared, in order.
        Assert.Equal(new[] { "Zeile eins", "Zeile zwei" }, text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && l != "\f"));

        // Eine überbreite Zeile wird umbrochen, Text über eine Seite hinaus geht auf der nächsten weiter.
        text = PrintToPdf("Lang " + string.Join(" ", Enumerable.Range(1, 15).Select(i => "wort" + i)) + " Schluss\r\n"
            + string.Join("\r\n", Enumerable.Range(1, 100).Select(i => "Zeile " + i)));
        Assert.StartsWith("Lang wort1 ", text);
        Assert.Contains("Schluss", text);
        Assert.Contains("Zeile 100", text);
    }

    // Läuft ohne erreichbaren CUPS-Server (CUPS_SERVER zeigt ins Leere, siehe tests/run.sh): der Drucker existiert nicht.
    [Fact]
    [Trait("Drucker", "keiner")]
    public void Drucken_OhneDrucker_ZeigtFehlermeldung()
    {
        var form2 = MyProject.Forms.Form2;
        form2.TextBox1.Text = "Zeile eins";

        var messages = AnswerDialogs(form2.DruckenToolStripMenuItem);

        Assert.Equal(new[] { "Leider ist beim Drucken ein Fehler aufgetreten" }, messages);
    }

    // Klickt den Menüpunkt und beantwortet jeden modalen Dialog mit OK; gibt die Texte der Meldungsfenster zurück.
    // Monos Meldungsfenster hält seinen Text im Feld msgbox_text; er wird nicht als Steuerelement gezeigt.
    private static string[] AnswerDialogs(ToolStripMenuItem item)
    {
        var messages = new System.Collections.Generic.List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 500 };
        timer.Tick += (s, e) =>
        {
            // Takes the last open modal form as the current dialog. Ticks where none is open do
            // nothing.
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog is null)
                return;
            var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text is not null)
                messages.Add((string)text.GetValue(dialog));
            // Pressing the accept button closes the dialog, which lets the caller's PerformClick
            // return.
            dialog.AcceptButton.PerformClick();
        };
        timer.Start();
        item.PerformClick();
        timer.Stop();
        return messages.ToArray();
    }

    // Druckt den Text über Form2s Menü auf den PDF-Drucker und gibt den Text der neuen PDF-Datei zurück.
    private static string PrintToPdf(string text)
    {
        var pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        var before = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder, "*.pdf") : new string[0];
        var form2 = MyProject.Forms.Form2;
        form2.TextBox1.Text = text;

        AnswerDialogs(form2.DruckenToolStripMenuItem);

        string printed = "";
        // Polls up to 120 times at 500 ms, about a minute, until a PDF that was absent before
        // printing yields non-empty text. Returns an empty string if none appears.
        for (int i = 0; i < 120 && printed.Trim().Length == 0; i++)
        {
            Thread.Sleep(500);
            var pdf = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder, "*.pdf").Except(before).FirstOrDefault() : null;
            if (pdf is not null)
                printed = PdfText(pdf);
        }
        return printed;
    }

    private static string PdfText(string pdf)
    {
        var info = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false };
        using (var process = Process.Start(info))
        {
            var text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // A failing pdftotext gives an empty string, which keeps the polling loop going.
            return process.ExitCode == 0 ? text : "";
        }
    }
}
