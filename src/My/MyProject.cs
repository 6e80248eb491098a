/*
 * Holds the application object and the default instances of Form1 and Form2 that the forms use to
 * reach each other. Each form property returns a cached instance. It creates a new one on first
 * access, or after the previous one was disposed. So hiding a form keeps the same object, while
 * closing and disposing it leads to a fresh one on the next read.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DosiMed.My
{
    [StandardModule()]
    [HideModuleName()]
    internal static class MyProject
    {
        private static readonly MyApplication m_AppObject = new MyApplication();

        internal static MyApplication Application
        {
            [DebuggerHidden()]
            get
            {
                return m_AppObject;
            }
        }

        private static readonly MyForms m_MyFormsObject = new MyForms();

        internal static MyForms Forms
        {
            [DebuggerHidden()]
            get
            {
                return m_MyFormsObject;
            }
        }

        internal sealed class MyForms
        {
            private Form1 m_Form1;
            private Form2 m_Form2;

            public Form1 Form1
            {
                [DebuggerHidden()]
                get
                {
                    return Create__Instance__(ref m_Form1);
                }
            }

            public Form2 Form2
            {
                [DebuggerHidden()]
                get
                {
                    return Create__Instance__(ref m_Form2);
                }
            }

            [DebuggerHidden()]
            private static T Create__Instance__<T>(ref T Instance) where T : Form, new()
            {
                // For example, after Form2 is disposed, the next read of Forms.Form2 sees
                // IsDisposed as true. It then stores a new Form2 in the field through the ref
                // parameter.
                if (Instance is null || Instance.IsDisposed)
                    Instance = new T();
                return Instance;
            }
        }
    }
}
