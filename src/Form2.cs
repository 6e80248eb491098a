/*
 * Shows a text in a multiline monospaced text box under a menu bar whose four items return to
 * Form1, print the text, copy it to the clipboard or end the application. Each menu item is stored
 * through a property whose setter moves its Click handler from the old item to the new one. The
 * assignments in InitializeComponent are therefore what wire the menu to the handlers below.
 * Printing runs page by page: the print handler draws as much of the remaining text as fits and
 * advances PrintPosition, which the print command resets before each job. Every instance also
 * registers a weak reference in a shared static list when it is constructed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DosiMed.My.Resources;
using Microsoft.VisualBasic.CompilerServices;

namespace DosiMed
{
    [DesignerGenerated()]
    public class Form2 : Form
    {
        /// <summary>
        /// Shared by all instances and guarded by a lock on the list itself. It holds weak
        /// references, so forms listed here can still be collected.
        /// </summary>
        private static System.Collections.Generic.List<System.WeakReference> __ENCList = new System.Collections.Generic.List<System.WeakReference>();

        [DebuggerNonUserCode()]
        public Form2()
        {
            // Registered before InitializeComponent, so the instance is listed even if building
            // the controls throws.
            __ENCAddToList(this);
            InitializeComponent();
        }

        [DebuggerNonUserCode()]
        private static void __ENCAddToList(object value)
        {
            // Makes the index arithmetic throw on overflow instead of wrapping.
            checked
            {
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(__ENCList, ref lockTaken);
                    // Dead references are purged only when the list is full, just before the
                    // backing array would otherwise grow. Example: capacity 4 holding A, dead, B,
                    // dead compacts to A, B with capacity 2, and then the new entry is added.
                    if (__ENCList.Count == __ENCList.Capacity)
                    {
                        int aliveCount = 0;
                        int lastIndex = __ENCList.Count - 1;
                        for (int i = 0; i <= lastIndex; i++)
                        {
                            if (__ENCList[i].IsAlive)
                            {
                                // Moves live entries to the front in their original order;
                                // aliveCount is always the next free slot.
                                if (i != aliveCount)
                                    __ENCList[aliveCount] = __ENCList[i];
                                aliveCount++;
                            }
                        }
                        // Drops the tail of stale copies and dead entries left behind by the
                        // compaction.
                        __ENCList.RemoveRange(aliveCount, __ENCList.Count - aliveCount);
                        // Trimming capacity to the live count makes the list grow from its live
                        // size rather than from the old size.
                        __ENCList.Capacity = __ENCList.Count;
                    }
                    __ENCList.Add(new System.WeakReference(value));
                }
                finally
                {
                    // Exits only if Enter actually acquired the lock, so an exception inside Enter
                    // causes no unmatched Exit.
                    if (lockTaken)
                        System.Threading.Monitor.Exit(__ENCList);
                }
            }
        }

        // Das Dispose überschreibt den Löschvorgang der Basisklasse, um Komponenten zu bereinigen.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Disposes the component container only on explicit disposal, not from a
                // finalizer, and only if one exists.
                if (disposing && components is not null)
                    components.Dispose();
            }
            finally
            {
                // Placed in finally so base cleanup runs even if disposing the container throws.
                base.Dispose(disposing);
            }
        }

        // Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
        // Es kann mit dem Windows Form-Designer modifiziert werden.  
        // Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            TextBox1 = new TextBox();
            MenuStrip1 = new MenuStrip();
            ZurückToolStripMenuItem = new ToolStripMenuItem();
            DruckenToolStripMenuItem = new ToolStripMenuItem();
            InDieZwischenablageKopierenToolStripMenuItem = new ToolStripMenuItem();
            BeendenToolStripMenuItem = new ToolStripMenuItem();
            PrintDocument1 = new System.Drawing.Printing.PrintDocument();
            PrintDialog1 = new PrintDialog();
            MenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // TextBox1
            // 
            TextBox1.Font = new Font("Courier New", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TextBox1.Location = new Point(12, 31);
            TextBox1.Multiline = true;
            TextBox1.Name = "TextBox1";
            TextBox1.ScrollBars = ScrollBars.Vertical;
            TextBox1.Size = new Size(1042, 561);
            TextBox1.TabIndex = 0;
            // 
            // MenuStrip1
            // 
            MenuStrip1.Items.AddRange(new ToolStripItem[] { ZurückToolStripMenuItem, DruckenToolStripMenuItem, InDieZwischenablageKopierenToolStripMenuItem, BeendenToolStripMenuItem });
            MenuStrip1.Location = new Point(0, 0);
            MenuStrip1.Name = "MenuStrip1";
            MenuStrip1.Size = new Size(1066, 28);
            MenuStrip1.TabIndex = 1;
            MenuStrip1.Text = "MenuStrip1";
            // 
            // ZurückToolStripMenuItem
            // 
            ZurückToolStripMenuItem.Name = "ZurückToolStripMenuItem";
            ZurückToolStripMenuItem.Size = new Size(65, 24);
            ZurückToolStripMenuItem.Text = "Zurück";
            // 
            // DruckenToolStripMenuItem
            // 
            DruckenToolStripMenuItem.Name = "DruckenToolStripMenuItem";
            DruckenToolStripMenuItem.Size = new Size(75, 24);
            DruckenToolStripMenuItem.Text = "Drucken";
            // 
            // InDieZwischenablageKopierenToolStripMenuItem
            // 
            InDieZwischenablageKopierenToolStripMenuItem.Name = "InDieZwischenablageKopierenToolStripMenuItem";
            InDieZwischenablageKopierenToolStripMenuItem.Size = new Size(231, 24);
            InDieZwischenablageKopierenToolStripMenuItem.Text = "in die Zwischenablage kopieren";
            // 
            // BeendenToolStripMenuItem
            // 
            BeendenToolStripMenuItem.Name = "BeendenToolStripMenuItem";
            BeendenToolStripMenuItem.Size = new Size(79, 24);
            BeendenToolStripMenuItem.Text = "Beenden";
            // 
            // PrintDialog1
            // 
            PrintDialog1.UseEXDialog = true;
            // 
            // Form2
            // 
            AutoScaleDimensions = new SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1066, 604);
            Controls.Add(TextBox1);
            Controls.Add(MenuStrip1);
            MainMenuStrip = MenuStrip1;
            Name = "Form2";
            Text = "DosiMed (C) Dr. Norletec";
            MenuStrip1.ResumeLayout(false);
            MenuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        [AccessedThroughProperty("TextBox1")]
        private TextBox _TextBox1;

        internal virtual TextBox TextBox1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _TextBox1;
            }

            // Synchronized locks on the form instance while the field is replaced.
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _TextBox1 = value;
            }
        }

        [AccessedThroughProperty("MenuStrip1")]
        private MenuStrip _MenuStrip1;

        internal virtual MenuStrip MenuStrip1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _MenuStrip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _MenuStrip1 = value;
            }
        }

        [AccessedThroughProperty("ZurückToolStripMenuItem")]
        private ToolStripMenuItem _ZurückToolStripMenuItem;

        internal virtual ToolStripMenuItem ZurückToolStripMenuItem
        {
            [DebuggerNonUserCode()]
            get
            {
                return _ZurückToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                // Unhooks the handler from the previous item before replacing it, so a swapped-out
                // item no longer triggers this form's handler and no item is hooked twice.
                if (_ZurückToolStripMenuItem is not null)
                    _ZurückToolStripMenuItem.Click -= ZurückToolStripMenuItem_Click;
                _ZurückToolStripMenuItem = value;
                if (_ZurückToolStripMenuItem is not null)
                    _ZurückToolStripMenuItem.Click += ZurückToolStripMenuItem_Click;
            }
        }

        [AccessedThroughProperty("DruckenToolStripMenuItem")]
        private ToolStripMenuItem _DruckenToolStripMenuItem;

        internal virtual ToolStripMenuItem DruckenToolStripMenuItem
        {
            [DebuggerNonUserCode()]
            get
            {
                return _DruckenToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                if (_DruckenToolStripMenuItem is not null)
                    _DruckenToolStripMenuItem.Click -= DruckenToolStripMenuItem_Click;
                _DruckenToolStripMenuItem = value;
                if (_DruckenToolStripMenuItem is not null)
                    _DruckenToolStripMenuItem.Click += DruckenToolStripMenuItem_Click;
            }
        }

        [AccessedThroughProperty("InDieZwischenablageKopierenToolStripMenuItem")]
        private ToolStripMenuItem _InDieZwischenablageKopierenToolStripMenuItem;

        internal virtual ToolStripMenuItem InDieZwischenablageKopierenToolStripMenuItem
        {
            [DebuggerNonUserCode()]
            get
            {
                return _InDieZwischenablageKopierenToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                if (_InDieZwischenablageKopierenToolStripMenuItem is not null)
                    _InDieZwischenablageKopierenToolStripMenuItem.Click -= InDieZwischenablageKopierenToolStripMenuItem_Click;
                _InDieZwischenablageKopierenToolStripMenuItem = value;
                if (_InDieZwischenablageKopierenToolStripMenuItem is not null)
                    _InDieZwischenablageKopierenToolStripMenuItem.Click += InDieZwischenablageKopierenToolStripMenuItem_Click;
            }
        }

        [AccessedThroughProperty("BeendenToolStripMenuItem")]
        private ToolStripMenuItem _BeendenToolStripMenuItem;

        internal virtual ToolStripMenuItem BeendenToolStripMenuItem
        {
            [DebuggerNonUserCode()]
            get
            {
                return _BeendenToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                if (_BeendenToolStripMenuItem is not null)
                    _BeendenToolStripMenuItem.Click -= BeendenToolStripMenuItem_Click;
                _BeendenToolStripMenuItem = value;
                if (_BeendenToolStripMenuItem is not null)
                    _BeendenToolStripMenuItem.Click += BeendenToolStripMenuItem_Click;
            }
        }

        [AccessedThroughProperty("PrintDocument1")]
        private System.Drawing.Printing.PrintDocument _PrintDocument1;

        internal virtual System.Drawing.Printing.PrintDocument PrintDocument1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _PrintDocument1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _PrintDocument1 = value;
            }
        }

        [AccessedThroughProperty("PrintDialog1")]
        private PrintDialog _PrintDialog1;

        internal virtual PrintDialog PrintDialog1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _PrintDialog1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _PrintDialog1 = value;
            }
        }

        private void ZurückToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is hidden, not closed, so its text stays for the next time it is shown.
            // Form1 is reached through the project's default form instance.
            Visible = false;
            My.MyProject.Forms.Form1.Visible = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void BeendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the whole application at once, not just this form.
            ProjectData.EndApp();
        }

        // Stelle im Text, an der die nächste Druckseite beginnt.
        private int PrintPosition;

        private void PrintText(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Font and format are created per page and disposed when the handler returns.
            using var font = new Font("Courier New", 12.0f, FontStyle.Regular);
            // LineLimit keeps only lines that fit completely, so the character count measured
            // below stops at the last whole line on the page.
            using var format = new StringFormat(StringFormatFlags.LineLimit);
            // The text area starts 40 units from the left and 80 from the top. Its size is the
            // margin bounds' right and bottom edges minus those offsets.
            var area = new RectangleF(40.0f, 80.0f, ev.MarginBounds.Right - 40.0f, ev.MarginBounds.Bottom - 80.0f);
            // Only the text not yet printed is laid out. PrintPosition must not exceed the text
            // length, or Substring throws.
            var rest = TextBox1.Text.Substring(PrintPosition);
            // chars receives how many characters of rest fit into the area. Example: a
            // 3000-character text whose first page holds 1800 prints characters 0 to 1799. The
            // next page then starts at 1800 and prints the remaining 1200.
            ev.Graphics.MeasureString(rest, font, area.Size, format, out int chars, out _);
            ev.Graphics.DrawString(rest.Substring(0, chars), font, Brushes.Black, area, format);
            PrintPosition += chars;
            // Pages keep being requested until every character has been drawn. An empty text
            // yields one blank page.
            ev.HasMorePages = PrintPosition < TextBox1.Text.Length;
        }

        private void DruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is printed unless the user confirms the dialog.
            if (PrintDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // A fresh document is built for each job with the printer chosen in the
                    // dialog; PrintDocument1 is not used here.
                    var pd = new System.Drawing.Printing.PrintDocument();
                    pd.PrinterSettings = PrintDialog1.PrinterSettings;
                    pd.PrintPage += PrintText;
                    // Must be reset before Print. Otherwise a second job would continue where the
                    // last one ended, past the end of the text.
                    PrintPosition = 0;
                    // Print raises PrintPage once per page, calling PrintText until it reports no
                    // more pages.
                    pd.Print();
                }
                catch (Exception ex)
                {
                    // Any printing exception is recorded in the Visual Basic error state, shown,
                    // and cleared, so the form stays open. The exception text is passed as the
                    // message box caption.
                    ProjectData.SetProjectError(ex);
                    MessageBox.Show("Leider ist beim Drucken ein Fehler aufgetreten", ex.ToString());
                    ProjectData.ClearProjectError();
                }
            }
        }

        private void InDieZwischenablageKopierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cleared first, so copying an empty text box leaves the clipboard empty instead of
            // keeping older content.
            Clipboard.Clear();
            // Clipboard.SetText rejects null or empty strings, hence the check.
            if (!string.IsNullOrEmpty(TextBox1.Text))
                Clipboard.SetText(TextBox1.Text);
        }
    }
}
