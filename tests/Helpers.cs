/*
 * Test helpers that write savefiles as XML text into temporary folders, start the main window on
 * them, and reach its private fields and handlers through reflection. A handler that opens a modal
 * dialog blocks the test, so Answer queues actions that a timer runs from within the dialog's
 * message loop. The timer gives one action to each modal form, in the order the forms appear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Kopain;

namespace KopainTests
{
    static class Helpers
    {
        /// <summary>
        /// These flags find instance and static members whether public or not, so private handlers
        /// and fields can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        internal static string NewFolder()
        {
            // A GUID in N format, 32 hex digits, gives each call its own folder.
            string folder = Path.Combine(Path.GetTempPath(), "kopain-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A note of a savefile, its title also its id.</summary>
        internal static string Note(string title, string children = "", string data = "")
        {
            // {0} fills both title and id, {1} the child notes and {2} the Data text. Note("A",
            // Note("A1")) places A1 inside A, after A's Data.
            return String.Format("<Note title=\"{0}\" file=\"\" id=\"{0}\" visible=\"true\" cursorPosition=\"0\"><Data>{2}</Data>{1}</Note>", title, children, data);
        }

        /// <summary>
        /// Every savefile in a folder is named notes.xml.kop, so a second call on the same folder
        /// overwrites the first. A version of 0 or less leaves out the version attribute, and the
        /// path attribute is the folder with a trailing backslash.
        /// </summary>
        internal static string Savefile(string folder, string notes, int version = 2)
        {
            string file = Path.Combine(folder, "notes.xml.kop");
            File.WriteAllText(file, String.Format("<?xml version=\"1.0\"?><NoteRoot path=\"{0}\"{1}>{2}</NoteRoot>",
                folder + "\\", version > 0 ? " version=\"" + version + "\"" : "", notes));
            return file;
        }

        internal static T Get<T>(object o, string field)
        {
            // If no field has that name, GetField returns null and GetValue throws a
            // NullReferenceException; a value that is not a T gives an InvalidCastException.
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        internal static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, Any).Invoke(o, args);
            }
            catch (TargetInvocationException exc)
            {
                // Rethrowing the inner exception lets Assert.Throws see the handler's own
                // exception type instead of the reflection wrapper.
                throw exc.InnerException;
            }
        }

        /// <summary>Runs an event handler of the form, a menu item's for example.</summary>
        internal static void Click(Form form, string handler)
        {
            // Handlers get a null sender and empty arguments.
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Starts the main window with file as the last used savefile.</summary>
        internal static frmMain Start(string file)
        {
            // The entry is added before the window is built and shown, so the window finds this
            // file as the last used savefile.
            KopainSetting.Instance.Settings.AddMRUFile(file);
            var form = new frmMain();
            // Show returns at once, so the test keeps control. The caller owns the form and must
            // close or dispose it.
            form.Show();
            return form;
        }

        internal static NotesTreeview Tree(Form form)
        {
            return Get<NotesTreeview>(form, "tvNotes");
        }

        internal static NotesTextbox Text(Form form)
        {
            return Get<NotesTextbox>(form, "txtNote");
        }

        /// <summary>Answers the dialogs that the code shows next, one answer each, in order.</summary>
        internal static void Answer(params Action<Form>[] answers)
        {
            var queue = new Queue<Action<Form>>(answers);
            // A Windows Forms timer ticks on the thread's message loop, so it still fires while a
            // modal dialog runs its own loop and the test is blocked in the handler that opened
            // the dialog.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // At most one answer is given per tick, to the first modal form found. A
                    // dialog that is not yet open waits for a later tick, 200 ms on.
                    if (form.Modal && 0 < queue.Count)
                    {
                        queue.Dequeue()(form);
                        break;
                    }
                }
                // Once every answer has been used, the timer disposes itself.
                if (0 == queue.Count)
                {
                    timer.Dispose();
                }
            };
            timer.Start();
        }

        internal static Action<Form> Result(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            return form => form.DialogResult = result;
        }

        /// <summary>Types the name into a file dialog and presses its Open or Save button.</summary>
        internal static Action<Form> FileName(string name)
        {
            // Walks every nested control. Each editable drop-down combo box gets the name, and the
            // last button whose text contains Open or Save is kept.
            return form =>
            {
                Button button = null;
                foreach (Control control in Controls(form))
                {
                    var comboBox = control as ComboBox;
                    if (null != comboBox && ComboBoxStyle.DropDown == comboBox.DropDownStyle)
                    {
                        comboBox.Text = name;
                    }
                    if (control is Button && (control.Text.Contains("Open") || control.Text.Contains("Save")))
                    {
                        button = (Button)control;
                    }
                }
                // If no such button was found, button is still null here and PerformClick throws a
                // NullReferenceException.
                button.PerformClick();
            };
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            // Depth first, with each control yielded before its children.
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in Controls(control))
                {
                    yield return child;
                }
            }
        }
    }
}
