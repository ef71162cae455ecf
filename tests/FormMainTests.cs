/*
 * NUnit tests that drive FormMain through its private controls. They write cell values and click
 * buttons and menu items found by field name, and they let Driver.Answer close the message boxes
 * and file dialogs this raises while keeping each dialog's text. Each test runs inside Driver.Run,
 * so it gets a fresh, shown FormMain that is closed afterwards. The static helpers at the end are
 * shared with SerialTests: SetRow fills a grid row with typed values, and Grid, ListBox and
 * SetData read the form's private state back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace MimamoriSenseSettingApp.Tests
{
    /// <summary>
    /// FormMain の画面操作とファイル操作のテスト（ジョブごとに 1 つ）
    /// </summary>
    [TestFixture]
    public class FormMainTests
    {
        [Test, Timeout(30000)]
        public void Start_ShowsSplashThenEightyNumberedRowsWithMelodyUnset()
        {
            Stopwatch watch = Stopwatch.StartNew();
            Driver.Run(form =>
            {
                // The watch starts before Driver.Run, so it covers construction and Show: at least
                // 2 s must pass while the splash is up, and the splash must be gone before the
                // test body runs.
                Assert.GreaterOrEqual(watch.ElapsedMilliseconds, 2000);
                Assert.IsFalse(Application.OpenForms.OfType<FormSplash>().Any());
                Assert.IsNotNull(form.BackgroundImage);
                DataGridView grid = Grid(form);
                string[,] data = SetData(form);
                // Expected start state: 80 rows, column 0 numbered "1" to "80", the melody column
                // holding int -1, and setData holding "" IDs and the string "-1". For example, row
                // 0 shows "1" and data[0,2] is "-1".
                Assert.AreEqual(80, grid.Rows.Count);
                for (int i = 0; i < 80; i++)
                {
                    Assert.AreEqual((i + 1).ToString(), grid.Rows[i].Cells[0].Value);
                    Assert.AreEqual(-1, grid.Rows[i].Cells[3].Value);
                    Assert.AreEqual("", data[i, 0]);
                    Assert.AreEqual("-1", data[i, 2]);
                }
            });
        }

        [Test, Timeout(30000)]
        public void SecondInstance_IsRefusedWhileAnotherHoldsTheMutex()
        {
            // held makes the test wait until the other thread owns the named mutex. done keeps it
            // owned until the checks end, since only the owning thread may release it.
            ManualResetEvent held = new ManualResetEvent(false);
            ManualResetEvent done = new ManualResetEvent(false);
            Thread holder = new Thread(() =>
            {
                Mutex mutex = new Mutex(false, "MimamoriSenseSettingApp");
                mutex.WaitOne();
                held.Set();
                done.WaitOne();
                mutex.ReleaseMutex();
            });
            holder.Start();
            held.WaitOne();
            try
            {
                FormMain form = null;
                // Construction and Show both run inside Answer, so the refusal dialog is caught
                // whichever of them raises it; the single OK closes it.
                List<string> seen = Driver.Answer(() => { form = new FormMain(); form.Show(); }, DialogResult.OK);
                StringAssert.Contains("すでにアプリケーションが起動しています。", seen.Single());
                // A refused window passes whether it was disposed or only hidden.
                Assert.IsTrue(form.IsDisposed || !form.Visible);
            }
            finally
            {
                // done is set before Join, otherwise the holder thread would wait on it forever.
                done.Set();
                holder.Join();
            }
        }

        [Test, Timeout(30000)]
        public void PortList_SelectsTheSavedPortWhenListedElseTheFirst()
        {
            Driver.Run(form =>
            {
                ComboBox box = (ComboBox)Driver.Field(form, "portSelectBox");
                string[] ports = SerialPort.GetPortNames();

                // Saves the last listed port, or COM1 when none is listed, as the setting. The
                // drop-down is then opened and closed, the user action after which the list and
                // selection are checked.
                SetComPort(ports.Length > 0 ? ports[ports.Length - 1] : "COM1");
                box.DroppedDown = true;
                box.DroppedDown = false;
                CollectionAssert.AreEqual(ports, box.Items);
                Assert.AreEqual(ports.Length - 1, box.SelectedIndex);

                SetComPort("/dev/not-listed");
                box.DroppedDown = true;
                box.DroppedDown = false;
                // A saved port that is not listed falls back to index 0, or to -1 when no port
                // exists at all.
                Assert.AreEqual(ports.Length > 0 ? 0 : -1, box.SelectedIndex);
            });
        }

        [Test, Timeout(60000)]
        public void InputChecks_RefuseWrongOrDuplicateIdWrongNameAndMissingMelody()
        {
            Driver.Run(form =>
            {
                DataGridView grid = Grid(form);
                // Row 1 already holds this ID, so typing it into row 0 must hit the duplicate
                // check.
                grid.Rows[1].Cells[1].Value = "87654321";
                grid.Focus();

                // Edit returns the dialog text, or null when no dialog appeared. The ID must be
                // exactly eight digits, so seven digits and a trailing letter are both refused.
                StringAssert.Contains("8桁の数字を入力してください。", Edit(grid, 0, 1, "1234567"));
                StringAssert.Contains("8桁の数字を入力してください。", Edit(grid, 0, 1, "1234567A"));
                StringAssert.Contains("入力したシリアルNo.は既に入力されています。", Edit(grid, 0, 1, "87654321"));
                Assert.IsNull(Edit(grid, 0, 1, "12345678"));
                Assert.AreEqual("12345678", grid.Rows[0].Cells[1].Value);

                // Name column: a comma or full-width hiragana is refused, while ASCII letters,
                // digits, spaces and half-width katakana with a handakuten pass.
                StringAssert.Contains("使用できない文字が含まれています。", Edit(grid, 0, 2, "ｱｲｳ,A"));
                StringAssert.Contains("使用できない文字が含まれています。", Edit(grid, 0, 2, "あいう"));
                Assert.IsNull(Edit(grid, 0, 2, "AB 12 ｱｲｳﾟ"));

                // Mono のコンボボックスセルは表示名を返さないため、.NET が渡す表示文字列で検証する
                StringAssert.Contains("メロディーを入力してください。", ValidateMelody(form, 0, "----"));
                // "----" means no melody. On row 0, which now has an ID, it is refused, but on row
                // 2, whose ID was never set, it passes; "3 ボレロ" is a real choice.
                Assert.IsNull(ValidateMelody(form, 0, "3 ボレロ"));
                Assert.IsNull(ValidateMelody(form, 2, "----"));
            });
        }

        [Test, Timeout(30000)]
        public void Confirm_CopiesTheGridIntoSetData()
        {
            Driver.Run(form =>
            {
                SetRow(form, 0, "12345678", "ｱｲｳ", 3);
                List<string> seen = Driver.Answer(() => Click(form, "btnConfirm"), DialogResult.OK);

                StringAssert.Contains("入力内容を確定しました。", seen.Single());
                CollectionAssert.Contains(ListBox(form).Items, "入力内容を確定しました。");
                string[,] data = SetData(form);
                // Confirm copies the grid as strings, so int melody 3 becomes "3", and the
                // untouched row 1 stays "", "", "-1".
                CollectionAssert.AreEqual(new[] { "12345678", "ｱｲｳ", "3" }, new[] { data[0, 0], data[0, 1], data[0, 2] });
                CollectionAssert.AreEqual(new[] { "", "", "-1" }, new[] { data[1, 0], data[1, 1], data[1, 2] });
            });
        }

        [Test, Timeout(30000)]
        public void Delete_ClearsCheckedRowsAfterOkAndNothingAfterCancel()
        {
            Driver.Run(form =>
            {
                DataGridView grid = Grid(form);
                SetRow(form, 0, "12345678", "ｱｲｳ", 3);
                SetRow(form, 1, "23456789", "ABC", 4);
                // Column 4 is the delete check box; "1" marks row 0.
                grid.Rows[0].Cells[4].Value = "1";

                // Cancel on the confirmation must leave both the row and its mark as they were.
                Driver.Answer(() => Click(form, "btnErase"), DialogResult.Cancel);
                Assert.AreEqual("12345678", grid.Rows[0].Cells[1].Value);
                Assert.AreEqual("1", grid.Rows[0].Cells[4].Value);

                Driver.Answer(() => Click(form, "btnErase"), DialogResult.OK);
                // After OK, the checked row's ID, name and mark become null and its melody goes
                // back to -1, while unchecked row 1 keeps its values. Skip(1) passes over the
                // number column.
                CollectionAssert.AreEqual(new object[] { null, null, -1, null }, Row(grid, 0).Skip(1));
                CollectionAssert.AreEqual(new object[] { "23456789", "ABC", 4, null }, Row(grid, 1).Skip(1));
            });
        }

        [Test, Timeout(60000)]
        public void SaveAndLoad_WritesConfirmedRowsAsShiftJisCsvAndShowsThemAgain()
        {
            // A GUID file name keeps concurrent or repeated runs apart in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            Driver.Run(form =>
            {
                SetRow(form, 0, "12345678", "ｱｲｳ", 3);
                SetRow(form, 2, "23456789", "", 0);
                // Rows are confirmed first because the saved file must hold the confirmed rows.
                Driver.Answer(() => Click(form, "btnConfirm"), DialogResult.OK);

                // The first dialog gets OK, and the file dialog after it gets the path typed in.
                Driver.Answer(() => Click(form, "送信機の設定内容をファイルに保存するToolStripMenuItem"), DialogResult.OK, path);
                // Expected bytes: one CRLF line for each row that has an ID, encoded in code page
                // 932, so ｱｲｳ takes one byte per character. Row 1, never filled, is left out, and
                // row 2 keeps its empty name as an empty field.
                CollectionAssert.AreEqual(Encoding.GetEncoding(932).GetBytes("12345678,ｱｲｳ,3\r\n23456789,,0\r\n"), File.ReadAllBytes(path));

                // Changes row 0 so that a successful load must visibly replace it.
                SetRow(form, 0, "99999999", "X", 9);
                // The file dialog must be the first dialog here, because the only answer is the
                // path.
                Driver.Answer(() => Click(form, "送信機の設定内容をファイルから読込むToolStripMenuItem"), path);
                DataGridView grid = Grid(form);
                // Loaded lines fill rows from the top, so the file's second line lands in row 1,
                // with the melody back as an int. Row 2 lies beyond the file and is set to "".
                CollectionAssert.AreEqual(new object[] { "12345678", "ｱｲｳ", 3 }, Row(grid, 0).Skip(1).Take(3));
                CollectionAssert.AreEqual(new object[] { "23456789", "", 0 }, Row(grid, 1).Skip(1).Take(3));
                Assert.AreEqual("", grid.Rows[2].Cells[1].Value);
                CollectionAssert.Contains(ListBox(form).Items, "設定情報をファイルから読込みました。");
            });
            File.Delete(path);
        }

        [Test, Timeout(60000)]
        public void Load_RefusesWrongFieldCountsMelodiesOrMoreThanEightyLinesAndKeepsTheOldSettings()
        {
            // Each file is wrong in one way: five fields, a blank line, an empty melody, and 81
            // lines, one more than the 80 rows.
            string[] contents =
            {
                "12345678,A,1,x,y\r\n",
                "12345678,A,1\r\n\r\n23456789,B,2\r\n",
                "12345678,A,\r\n",
                String.Concat(Enumerable.Range(10000000, 81).Select(id => id + ",A,1\r\n")),
            };
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            Driver.Run(form =>
            {
                // Row 0 is set but never confirmed, so after every refused load the grid must
                // still show 11111111 while setData still holds "".
                SetRow(form, 0, "11111111", "OLD", 2);
                foreach (string content in contents)
                {
                    File.WriteAllText(path, content);
                    // Emptied so the format message can only come from the load just run.
                    ListBox(form).Items.Clear();
                    Driver.Answer(() => Click(form, "送信機の設定内容をファイルから読込むToolStripMenuItem"), path);
                    CollectionAssert.Contains(ListBox(form).Items, "ファイルの形式が正しくありません。");
                    Assert.AreEqual("11111111", Grid(form).Rows[0].Cells[1].Value);
                    Assert.AreEqual("", SetData(form)[0, 0]);
                }
            });
            File.Delete(path);
        }

        [Test, Timeout(30000)]
        public void ExitOrWindowClose_EndsTheReadThreadAndClosesThePortAndTheWindow()
        {
            // The Exit menu item and a plain Close are each checked on their own FormMain.
            Action<FormMain>[] closes = { form => Click(form, "終了ToolStripMenuItem"), form => form.Close() };
            foreach (Action<FormMain> close in closes)
            {
                Driver.Run(form =>
                {
                    SerialPort port = (SerialPort)Driver.Field(form, "serialPort1");
                    ((ComboBox)Driver.Field(form, "portSelectBox")).Text = Environment.GetEnvironmentVariable("RECEIVER_PORT");
                    // Needs the receiver pty from RECEIVER_PORT; 0 is the result expected from a
                    // successful connect.
                    Assert.AreEqual(0, Driver.Call(form, "SerialConnect"));
                    Assert.IsTrue(port.IsOpen);

                    close(form);
                    Assert.IsFalse(port.IsOpen);
                    // Join(5000) fails the test if the read thread still runs five seconds after
                    // the close.
                    Assert.IsTrue(((Thread)Driver.Field(form, "serialReadThread")).Join(5000));
                    Assert.IsTrue(form.IsDisposed || !form.Visible);
                });
            }
        }

        [Test, Timeout(30000)]
        public void Manual_LiesWhereTheMenuLooksAndMonoShowsTheNotFoundMessage()
        {
            // Application.StartupPath はテストでは nunit-console の場所になるため、プログラムの出力先で確かめる
            string startupPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(FormMainTests).Assembly.Location), "../../../src/bin/Debug"));
            // The manual must exist where the menu looks, yet under Mono the menu must still
            // report it missing, as the dialog text checked below shows.
            Assert.IsTrue(File.Exists(startupPath + "\\マニュアル\\PC専用ソフトウェア_使用マニュアル.pdf"));
            Driver.Run(form =>
            {
                List<string> seen = Driver.Answer(() => Click(form, "使用マニュアルToolStripMenuItem"), DialogResult.OK);
                StringAssert.Contains("使用マニュアルのファイルが見つかりません。", seen.Single());
            });
        }

        [Test, Timeout(30000)]
        public void Version_ShowsTheAssemblyNameAndVersionAndCloses()
        {
            Driver.Run(form =>
            {
                // OK closes the version dialog because its OK button is both its accept and its
                // cancel button.
                List<string> seen = Driver.Answer(() => Click(form, "バージョン情報ToolStripMenuItem"), DialogResult.OK);
                StringAssert.Contains("MimamoriSenseSettingApp", seen.Single());
                StringAssert.Contains("バージョン " + typeof(FormMain).Assembly.GetName().Version, seen.Single());
                Assert.IsFalse(Application.OpenForms.OfType<FormAbout>().Any());
            });
        }

        /// <summary>
        /// セルを編集して同じ行の No. 列へ移ります。表示されたダイアログを返し、拒否されたときはセルに留まったことを確かめてから空に戻して離れます
        /// </summary>
        private static string Edit(DataGridView grid, int row, int column, string text)
        {
            // Selecting the cell and setting the editing control's text stands in for typing;
            // moving to column 0 then ends the edit and runs validation.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.EditingControl.Text = text;
            List<string> seen = Driver.Answer(() => grid.CurrentCell = grid.Rows[row].Cells[0], DialogResult.OK);
            // A refused value must keep the current cell in the edited column, while an accepted
            // one lets it move to column 0.
            Assert.AreEqual(seen.Count == 0 ? 0 : column, grid.CurrentCell.ColumnIndex);
            if (seen.Count != 0)
            {
                // The text is emptied so the current cell can leave, and the next Edit starts from
                // column 0.
                grid.EditingControl.Text = "";
                grid.CurrentCell = grid.Rows[row].Cells[0];
            }
            return seen.SingleOrDefault();
        }

        /// <summary>
        /// メロディ列の入力値チェックを、.NET が渡す表示文字列で呼び出します
        /// </summary>
        private static string ValidateMelody(FormMain form, int row, string shown)
        {
            // The event args have no public constructor, so reflection builds them with column 3,
            // the row and the shown text.
            DataGridViewCellValidatingEventArgs e = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { 3, row, shown }, null);
            List<string> seen = Driver.Answer(() => Driver.Call(form, "dgvSettings_CellValidating", Grid(form), e), DialogResult.OK);
            // Cancel must be set exactly when one dialog appeared.
            Assert.AreEqual(seen.Count == 1, e.Cancel);
            return seen.SingleOrDefault();
        }

        private static void SetComPort(string port)
        {
            // The generated Settings class is internal, so it is reached by reflection. Only the
            // in-memory Default instance changes, since Save is never called.
            Type settings = typeof(FormMain).Assembly.GetType("MimamoriSenseSettingApp.Properties.Settings");
            settings.GetProperty("ID_ComPort").SetValue(settings.GetProperty("Default").GetValue(null, null), port, null);
        }

        internal static DataGridView Grid(FormMain form)
        {
            return (DataGridView)Driver.Field(form, "dgvSettings");
        }

        internal static ListBox ListBox(FormMain form)
        {
            return (ListBox)Driver.Field(form, "listBox1");
        }

        internal static string[,] SetData(FormMain form)
        {
            return (string[,])Driver.Field(form, "setData");
        }

        internal static IEnumerable<object> Row(DataGridView grid, int row)
        {
            // Gives every cell value in the row, number column included, which is why callers use
            // Skip(1).
            return grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value);
        }

        /// <summary>
        /// .NET が格納するとおりに行を入力します（メロディは int）
        /// </summary>
        internal static void SetRow(FormMain form, int row, string id, string name, int melody)
        {
            DataGridView grid = Grid(form);
            grid.Rows[row].Cells[1].Value = id;
            grid.Rows[row].Cells[2].Value = name;
            grid.Rows[row].Cells[3].Value = melody;
        }

        /// <summary>
        /// ボタンまたはメニュー項目をクリックします
        /// </summary>
        internal static void Click(FormMain form, string name)
        {
            // Button and ToolStripMenuItem have no shared base with PerformClick, hence the two
            // casts.
            object item = Driver.Field(form, name);
            if (item is Button)
            {
                ((Button)item).PerformClick();
            }
            else
            {
                ((ToolStripMenuItem)item).PerformClick();
            }
        }
    }
}
