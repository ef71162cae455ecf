/*
 * NUnit tests of FormMain's serial write, read and reset, run against the receiver stub on the pty
 * named by RECEIVER_PORT. Other tests cover a port that cannot open and one that never answers.
 * Each test confirms and writes its own rows before reading, so it does not depend on what an
 * earlier test left on the receiver. Write and Read set the port box to RECEIVER_PORT before
 * clicking and answer the dialogs the click raises.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace MimamoriSenseSettingApp.Tests
{
    /// <summary>
    /// 受信機のスタンドイン（RECEIVER_PORT の pty）を相手にしたシリアル処理のテスト
    /// </summary>
    [TestFixture]
    public class SerialTests
    {
        [Test, Timeout(60000)]
        public void Write_LeavesTheReceiverHoldingExactlyTheRowsWithIdAndMelody()
        {
            Driver.Run(form =>
            {
                FormMainTests.SetRow(form, 0, "11111111", "ｱｲｳ", 3);
                // Row 1 has no melody (-1) and row 2 has no ID, so only rows 0 and 3 may reach the
                // receiver.
                FormMainTests.SetRow(form, 1, "22222222", "NOMELODY", -1);
                FormMainTests.SetRow(form, 2, "", "NOID", 5);
                FormMainTests.SetRow(form, 3, "33333333", "ABC", 0);
                Confirm(form);

                // Write offers two OKs and drops the first dialog, the confirmation, so 0 means no
                // dialog followed the confirmation.
                Assert.AreEqual(0, Write(form).Count);
                CollectionAssert.Contains(FormMainTests.ListBox(form).Items, "設定内容の書込みが完了しました。");
                ProgressBar progress = (ProgressBar)Driver.Field(form, "progressBar1");
                // A full progress bar shows every step of the write was counted.
                Assert.AreEqual(progress.Maximum, progress.Value);

                Read(form);
                DataGridView grid = FormMainTests.Grid(form);
                CollectionAssert.AreEqual(new object[] { "11111111", "ｱｲｳ", 3 }, FormMainTests.Row(grid, 0).Skip(1).Take(3));
                // Read back, the kept rows are packed from the top: row 3's entry lands in row 1,
                // and row 2 is left with an ID of "".
                CollectionAssert.AreEqual(new object[] { "33333333", "ABC", 0 }, FormMainTests.Row(grid, 1).Skip(1).Take(3));
                Assert.AreEqual("", grid.Rows[2].Cells[1].Value);
            });
        }

        [Test, Timeout(120000)]
        public void Read_ShowsAllEightyRowsWithoutNamePadding()
        {
            Driver.Run(form =>
            {
                for (int i = 0; i < 80; i++)
                {
                    // All 80 rows get distinct IDs 10000000 to 10000079, names N0 to N79 and
                    // melodies 0 to 9 repeating; for example, row 13 is 10000013, N13, 3.
                    FormMainTests.SetRow(form, i, (10000000 + i).ToString(), "N" + i, i % 10);
                }
                Confirm(form);
                Write(form);
                Driver.Call(form, "DgvInit");

                Read(form);
                CollectionAssert.Contains(FormMainTests.ListBox(form).Items, "設定内容の読込みが完了しました。");
                DataGridView grid = FormMainTests.Grid(form);
                string[,] data = FormMainTests.SetData(form);
                for (int i = 0; i < 80; i++)
                {
                    // Names must come back exactly as written, for example "N5" with no padding,
                    // and setData must hold the same values as strings.
                    CollectionAssert.AreEqual(new object[] { (10000000 + i).ToString(), "N" + i, i % 10 }, FormMainTests.Row(grid, i).Skip(1).Take(3));
                    CollectionAssert.AreEqual(new[] { (10000000 + i).ToString(), "N" + i, (i % 10).ToString() }, new[] { data[i, 0], data[i, 1], data[i, 2] });
                }
            });
        }

        [Test, Timeout(60000)]
        public void Reset_LeavesTheReceiverEmpty()
        {
            Driver.Run(form =>
            {
                FormMainTests.SetRow(form, 0, "11111111", "ｱｲｳ", 3);
                Confirm(form);
                Write(form);

                // A single OK is given for the reset's dialog.
                Driver.Answer(() => FormMainTests.Click(form, "受信機の送信機登録設定を初期化するToolStripMenuItem"), DialogResult.OK);
                CollectionAssert.Contains(FormMainTests.ListBox(form).Items, "設定内容の初期化が完了しました。");

                Read(form);
                CollectionAssert.Contains(FormMainTests.ListBox(form).Items, "設定内容の読込みが完了しました。");
                // After a reset, the read must leave row 0's ID null in the grid but "" in
                // setData.
                Assert.IsNull(FormMainTests.Grid(form).Rows[0].Cells[1].Value);
                Assert.AreEqual("", FormMainTests.SetData(form)[0, 0]);
            });
        }

        [Test, Timeout(60000)]
        public void Errors_PortThatCannotOpenOrDoesNotAnswer_ReportAndEnableTheControlsAgain()
        {
            // A fresh temp folder keeps the pty link paths unique for each run.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // socat joins two ptys and links them as app and nobody. Nothing reads the nobody end,
            // so app opens but never answers.
            Process silent = Process.Start("socat", "pty,raw,echo=0,link=" + dir + "/app pty,raw,echo=0,link=" + dir + "/nobody");
            try
            {
                // Waits until socat has created the link, so the form does not try to open a path
                // that is not there yet.
                while (!File.Exists(dir + "/app"))
                {
                    Thread.Sleep(100);
                }
                Driver.Run(form =>
                {
                    ComboBox box = (ComboBox)Driver.Field(form, "portSelectBox");
                    box.Text = dir + "/no-such-port";
                    // An unopenable port must raise exactly two dialogs, the write confirmation
                    // and one more, and log the connection failure.
                    Assert.AreEqual(2, Driver.Answer(() => FormMainTests.Click(form, "btnWrite"), DialogResult.OK, DialogResult.OK).Count);
                    CollectionAssert.Contains(FormMainTests.ListBox(form).Items, "COMポートに接続できませんでした。");
                    AssertEnabled(form);

                    box.Text = dir + "/app";
                    // The silent port must end in a timeout report within the test's 60 s limit,
                    // with the controls enabled again.
                    Driver.Answer(() => FormMainTests.Click(form, "btnRead"), DialogResult.OK);
                    CollectionAssert.Contains(FormMainTests.ListBox(form).Items, "通信がタイムアウトしました。");
                    AssertEnabled(form);
                });
            }
            finally
            {
                // Kill runs even when an assertion fails, so socat never outlives the test.
                silent.Kill();
            }
        }

        private static void Confirm(FormMain form)
        {
            Driver.Answer(() => FormMainTests.Click(form, "btnConfirm"), DialogResult.OK);
        }

        /// <summary>
        /// 確認に OK で答えて受信機へ書込み、確認以外に表示されたダイアログを返します
        /// </summary>
        private static List<string> Write(FormMain form)
        {
            ((ComboBox)Driver.Field(form, "portSelectBox")).Text = Port();
            return Driver.Answer(() => FormMainTests.Click(form, "btnWrite"), DialogResult.OK, DialogResult.OK).Skip(1).ToList();
        }

        private static void Read(FormMain form)
        {
            ((ComboBox)Driver.Field(form, "portSelectBox")).Text = Port();
            Driver.Answer(() => FormMainTests.Click(form, "btnRead"), DialogResult.OK);
        }

        private static string Port()
        {
            string port = Environment.GetEnvironmentVariable("RECEIVER_PORT");
            // Fails with a hint naming the stub's start script when the variable is missing.
            Assert.IsNotNull(port, "RECEIVER_PORT: stubs/start-receiver.sh が表示するパス");
            return port;
        }

        private static void AssertEnabled(FormMain form)
        {
            foreach (string name in new[] { "portSelectBox", "btnConfirm", "btnErase", "btnRead", "btnWrite",
                "受信機の送信機登録設定を初期化するToolStripMenuItem", "送信機の設定内容をファイルに保存するToolStripMenuItem", "送信機の設定内容をファイルから読込むToolStripMenuItem" })
            {
                object control = Driver.Field(form, name);
                // Menu items are ToolStripItems, not Controls, so Enabled is read through
                // whichever type applies; the name labels any failure.
                Assert.IsTrue(control is Control ? ((Control)control).Enabled : ((ToolStripItem)control).Enabled, name);
            }
        }
    }
}
