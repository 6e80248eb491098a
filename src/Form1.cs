/*
 * Shows the first window: one button that hides this form and makes the shared Form2 instance
 * visible. The Button1 property attaches Button1_Click to whatever button it holds, so assigning
 * the button in InitializeComponent is enough to wire it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DosiMed
{
    [DesignerGenerated()]
    public class Form1 : Form
    {
        [DebuggerNonUserCode()]
        public Form1()
        {
            InitializeComponent();
        }

        // Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Button1 = new Button();
            SuspendLayout();
            // 
            // Button1
            // 
            Button1.Location = new Point(12, 12);
            Button1.Name = "Button1";
            Button1.Size = new Size(120, 30);
            Button1.TabIndex = 0;
            Button1.Text = "Weiter";
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(8f, 16f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(400, 200);
            Controls.Add(Button1);
            Name = "Form1";
            Text = "DosiMed (C) Dr. Norletec";
            ResumeLayout(false);
        }

        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        internal virtual Button Button1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                // Unhooks the old button first, so a replaced button no longer calls
                // Button1_Click. Null is allowed on either side of the swap.
                if (_Button1 is not null)
                    _Button1.Click -= Button1_Click;
                _Button1 = value;
                if (_Button1 is not null)
                    _Button1.Click += Button1_Click;
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            Visible = false;
            // Goes through MyProject.Forms, so the same Form2 is reused until it is disposed and
            // keeps its contents between switches.
            My.MyProject.Forms.Form2.Visible = true;
        }
    }
}
