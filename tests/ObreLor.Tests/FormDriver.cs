using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObreLor.Forms;
using ObreLor.Forms.Base;
using ObreLor.GameData;
using ObreLor.Project;

namespace ObreLor.Tests
{
    /// <summary>
    /// Opens game forms the way the program does (a Main window, FormCore.LoadShowGameForm) and
    /// answers the modal dialogs they raise: When&lt;T&gt; waits, inside the dialog's own message loop,
    /// for the next shown form of type T and hands it to the action.
    /// </summary>
    internal static class FormDriver
    {
        public static Form Open(GameType game, GameFormType formType)
        {
            if (Globals.MainForm == null)
                new Main();

            Form form = FormCore.LoadShowGameForm(game, ProjectType.Game, formType);
            // The main window is not shown here, so the form gets its window as the shown program
            // gives it one (closing then raises FormClosed, which drops the form from FormCore).
            IntPtr handle = form.Handle;
            return form;
        }

        public static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            while (field == null && type != null)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            return (T)field.GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            Type type = owner.GetType();
            MethodInfo method = null;
            while (method == null && type != null)
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                type = type.BaseType;
            }
            return method.Invoke(owner, args);
        }

        /// <summary>Raises a control's or menu item's Click as a user click does, shown or not.</summary>
        public static void Click(object item)
        {
            Call(item, "OnClick", EventArgs.Empty);
        }

        /// <summary>Invokes the handlers attached to an event of the owner.</summary>
        public static void Raise(object owner, string eventName, params object[] args)
        {
            Delegate handler = Get<Delegate>(owner, eventName);
            handler.DynamicInvoke(args);
        }

        public static void When<T>(Action<T> action) where T : Form
        {
            When(x => x is T, x => action((T)x));
        }

        public static void When(Func<Form, bool> match, Action<Form> action)
        {
            var timer = new Timer { Interval = 20 };
            timer.Tick += (o, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && match(x));
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        /// <summary>Answers the next message box (Mono's MessageBoxForm).</summary>
        public static void AnswerMessageBox(DialogResult answer)
        {
            When(x => x.GetType().Name == "MessageBoxForm", x => x.DialogResult = answer);
        }

        /// <summary>Types a path into the next open or save file dialog (Mono's) and accepts it.</summary>
        public static void ChooseFile(string path)
        {
            When(x => x.GetType().Name == "DialogForm", x =>
            {
                object dialog = Get<object>(x, "owner");
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
            });
        }

        /// <summary>Types the entry into the next SimpleEntryPrompt and presses OK.</summary>
        public static void Enter(string entry)
        {
            When<SimpleEntryPrompt>(x =>
            {
                Get<TextBox>(x, "tbEntry").Text = entry;
                Click(Get<Button>(x, "btnOK"));
            });
        }
    }
}
