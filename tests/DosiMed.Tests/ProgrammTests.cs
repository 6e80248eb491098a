using System;
using System.Linq;
using System.Windows.Forms;
using DosiMed;
using DosiMed.My;
using Xunit;

public class ProgrammTests : IDisposable
{
    // Jeder Test beginnt mit neuen Standardinstanzen von Form1 und Form2.
    public void Dispose()
    {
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
}
