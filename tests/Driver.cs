/*
 * Lets tests open FormMain as the program does, reach its non-public members by reflection, and
 * answer the modal dialogs an action raises. Run wraps each test so the form is closed and
 * disposed in a finally block. Answer polls with a WinForms timer whose Tick runs on the UI thread
 * while a dialog's modal loop pumps messages, so dialogs opened inside the action are answered one
 * by one, in the order the answers are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MimamoriSenseSettingApp.Tests
{
    /// <summary>
    /// FormMain をプログラムと同じく生成・表示し、非公開メンバーとダイアログを操作するテスト用の補助
    /// </summary>
    static class Driver
    {
        /// <summary>
        /// Public and non-public, static and instance together, so Field and Call find a member
        /// whatever its access.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// FormMain を表示して test を実行し、閉じてから起動時に取得したミューテックスを解放します
        /// </summary>
        public static void Run(Action<FormMain> test)
        {
            FormMain form = new FormMain();
            form.Show();
            try
            {
                test(form);
            }
            finally
            {
                form.Close();
                form.Dispose();
                // ReleaseMutex throws ApplicationException when the calling thread does not own
                // the mutex, so it is skipped when mutexErrorFlg is true.
                if (!(bool)Field(form, "mutexErrorFlg"))
                {
                    ((Mutex)Field(form, "mutex")).ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// 非公開フィールドの値を返します
        /// </summary>
        public static object Field(object target, string name)
        {
            // GetField gives null for an unknown name, so a misspelt field ends in
            // NullReferenceException, not a null result.
            return target.GetType().GetField(name, Members).GetValue(target);
        }

        /// <summary>
        /// 非公開メソッドを呼び出します
        /// </summary>
        public static object Call(object target, string name, params object[] args)
        {
            // Exceptions thrown inside the invoked method arrive wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(name, Members).Invoke(target, args);
        }

        /// <summary>
        /// action の実行中に開いたダイアログへ answers の順に応答し、各ダイアログの文字列を返します。
        /// DialogResult はそのボタンで閉じ、string はファイル名欄に入力して保存（開く）ボタンを押します
        /// </summary>
        public static List<string> Answer(Action action, params object[] answers)
        {
            List<string> seen = new List<string>();
            List<Form> answered = new List<Form>();
            Queue<object> queue = new Queue<object>(answers);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // 200 ms polling; Tick runs only while some message loop pumps, such as the modal loop
            // of the dialog being waited on.
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Passes over FormMain and other non-modal or hidden forms, dialogs handled on
                    // an earlier tick, and every dialog once the answers run out, which then stay
                    // open.
                    if (!dialog.Modal || !dialog.Visible || answered.Contains(dialog) || queue.Count == 0)
                    {
                        continue;
                    }
                    answered.Add(dialog);
                    seen.Add(Describe(dialog));
                    object answer = queue.Dequeue();
                    if (answer is string)
                    {
                        // Mono のファイルダイアログ: 入力できるコンボボックスがファイル名欄
                        dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = (string)answer;
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                    else if ((DialogResult)answer == DialogResult.OK && dialog.AcceptButton != null)
                    {
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                    else
                    {
                        // Setting DialogResult on a modal form closes it with that result, for
                        // example Cancel on a confirmation.
                        dialog.DialogResult = (DialogResult)answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing stops the timer, so it cannot answer dialogs raised by later actions.
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// ダイアログのタイトル、本文（Mono の MessageBox は msgbox_text に保持）、各コントロールの文字列
        /// </summary>
        private static string Describe(Form dialog)
        {
            string text = dialog.Text;
            FieldInfo message = dialog.GetType().GetField("msgbox_text", Members);
            if (message != null)
            {
                text += "\n" + message.GetValue(dialog);
            }
            foreach (Control control in dialog.Controls)
            {
                text += "\n" + control.Text;
            }
            return text;
        }
    }
}
