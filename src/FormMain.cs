/*
 * Main window of a settings tool that edits up to 80 transmitter entries (serial number, display
 * name, melody number) and moves them between a grid, a CSV file and a receiver on a serial port.
 * The grid and the 80×3 string array setData are kept in step by DgvToArray and ArrayToDgv. File
 * save and receiver write read setData, so grid edits count only after the confirm button copies
 * them; file load and receiver read fill setData first and then the grid. Each receiver operation
 * opens the port with SerialConnect, which starts the SerialRead thread, exchanges commands
 * through SerialWrite, and ends with SerialClose in a finally block. SerialWrite and SerialRead
 * hand each reply over through the shared fields rcvData and rcvFlg.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MimamoriSenseSettingApp
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// シリアル通信受信処理用スレッド
        /// </summary>
        private static Thread serialReadThread = null;
        /// <summary>
        /// シリアル通信受信処理用スレッド停止時の待機時間
        /// </summary>
        private static TimeSpan waitTime = new TimeSpan(0, 0, 1);
        /// <summary>
        /// エラーメッセージBOXのタイトル
        /// </summary>
        private const string TLE_MSG_ERR = "エラーメッセージ";
        /// <summary>
        /// アプリケーション多重起動防止用の排他用ミューテックス
        /// </summary>
        private Mutex mutex = null;
        /// <summary>
        /// アプリケーション多重起動防止用の排他用ミューテックスエラーフラグ
        /// </summary>
        private Boolean mutexErrorFlg = false;
        /// <summary>
        /// メロディリスト
        /// </summary>
        private DataTable melodyList = new DataTable();
        /// <summary>
        /// 送信機設定データ
        /// </summary>
        //* setData[n,0]・・・送信機ID8桁 
        //* setData[n,1]・・・表示名12桁 
        //* setData[n,2]・・・メロディ
        //*                     設定なし:-1
        //*                     カノン:0
        //*                     きらきら星:1
        //*                     ノクターン:2
        //*                     ボレロ:3
        //*                     メヌエット:4
        //*                     愛の挨拶:5
        //*                     愛の夢:6
        //*                     乾杯の歌:7
        //*                     電子音1:8
        //*                     電子音2:9
        private string[,] setData = new string[80, 3];
        /// <summary>
        /// 設定画面入力状態管理変数
        /// </summary>
        //* 0：入力状態変更なし               1：入力状態変更あり
        private int dgvInputState = 0;
        /// <summary>
        /// 設定内容確定状態用変数
        /// </summary>
        private int dgvInputConfirm = 0;
        /// <summary>
        /// COMポート受信データ保存
        /// </summary>
        private string rcvData = "";
        /// <summary>
        /// COMポート受信フラグ
        /// </summary>
        private Boolean rcvFlg = false;
        /// <summary>
        /// 文字コード（Shift-JIS）
        /// </summary>
        private Encoding enc = Encoding.GetEncoding("Shift-JIS");

        /// <summary>
        /// デリゲート用プログレスバーアップデート
        /// </summary>
        private delegate void delegate_UpdateProgressBar();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 設定保存エリア初期化処理
        /// </summary>
        private void SetDataInit()
        {
            //設定保管領域の初期化
            setData = new string[80, 3];
            // Replaces setData with a new 80×3 array and sets every entry to an empty string, so
            // the comparisons with "" elsewhere see no null entries.
            for (int i = 0; i < 80; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    setData[i, j] = "";
                }
            }
        }

        /// <summary>
        /// アプリケーション起動時の処理を行います
        /// </summary>
        /// <param name="sender">画面ロードイベントハンドラからのパラメータ</param>
        /// <param name="e">画面ロードイベントハンドラからのパラメータ</param>
        private void Form_Main_Load(object sender, EventArgs e)
        {
            // 排他用ミューテックスの生成
            mutex = new Mutex(false, "MimamoriSenseSettingApp");
            // WaitOne with a zero timeout returns at once; false means another process holds the
            // named mutex, so this second copy shows a message and closes its own window.
            if (!mutex.WaitOne(0, false))
            {
                // ミューテックスの取得に失敗したので、多重起動とみなす
                MessageBox.Show("すでにアプリケーションが起動しています。");

                mutexErrorFlg = true;

                // 起動中のアプリケーション終了
                Close();
                // Returning here skips the splash and the grid setup; FormClosing still runs for
                // this Close, but the port is not open yet, so it does nothing.
                return;
            }

            // スプラッシュ画面表示
            FormSplash splash = new FormSplash();
            // Show is modeless; the Sleep that follows blocks this thread, so the splash stays up
            // for about two seconds and the main window cannot react during that time.
            splash.Show();

            // スプラッシュ画面を一定時間表示させる(2秒)
            Thread.Sleep(2000);
            splash.Close();

            // Dgv表示初期化
            DgvInit();

            // メロディーリスト初期化
            MelodyListInit();

        }

        /// <summary>
        /// フォームクローズイベントを処理します
        /// </summary>
        /// <param name="sender">フォームクローズイベントハンドラからのパラメータ</param>
        /// <param name="e">フォームクローズイベントハンドラからのパラメータ</param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window while a port is open still stops the read thread and closes the
            // port; SerialClose checks IsOpen again itself.
            if (serialPort1.IsOpen) //ポートを開いているか？
            {
                // 読み取りスレッドも終わらせてからポートを閉じる
                SerialClose();
            }
        }

        /// <summary>
        /// 画面各パーツ有効化
        /// </summary>
        private void FormControlEnable()
        {
            // Turns back on the same controls that FormControlDisable turns off; the receiver
            // handlers call this in their finally blocks, so the controls come back on every exit
            // path, early returns included.
            portSelectBox.Enabled = true;
            btnConfirm.Enabled    = true;
            btnErase.Enabled      = true;
            btnRead.Enabled       = true;
            btnWrite.Enabled      = true;

            //メニューバーの制御
            受信機の送信機登録設定を初期化するToolStripMenuItem.Enabled = true;
            送信機の設定内容をファイルに保存するToolStripMenuItem.Enabled = true;
            送信機の設定内容をファイルから読込むToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// 画面各パーツ無効化
        /// </summary>
        private void FormControlDisable()
        {
            // Turned off while a receiver exchange runs on the UI thread; UpdateProgressBar calls
            // DoEvents, so clicks are still processed then, and these disabled controls cannot
            // start a second exchange. The grid, 終了 and the help menu items are not changed here.
            portSelectBox.Enabled = false;
            btnConfirm.Enabled    = false;
            btnErase.Enabled      = false;
            btnWrite.Enabled      = false;
            btnRead.Enabled       = false;

            //メニューバーの制御
            受信機の送信機登録設定を初期化するToolStripMenuItem.Enabled = false;
            送信機の設定内容をファイルに保存するToolStripMenuItem.Enabled = false;
            送信機の設定内容をファイルから読込むToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// DataGridView初期化
        /// </summary>
        private void DgvInit()
        {
            //クリア
            dgvSettings.Rows.Clear();

            //Dgv へ初期値を設定
            for (int i = 0; i < 80; i++)
            {
                // Rows.Add returns the new row's index, 0 through 79 here; column 0 gets the
                // 1-based number, so row 0 shows "1".
                int rowNo = dgvSettings.Rows.Add();

                //セルに値をセット
                dgvSettings.Rows[rowNo].Cells[0].Value = (rowNo + 1).ToString(); //表示番号
                // -1 is the "----" entry of melodyList, meaning no melody; after the loop
                // DgvToArray turns every setData row into "", "", "-1".
                dgvSettings.Rows[rowNo].Cells[3].Value = -1; //メロディ（設定なし）
            }

            //Dgv内容をArrayへコピー
            DgvToArray();
        }

        /// <summary>
        /// メロディーリスト初期化
        /// </summary>
        private void MelodyListInit()
        {
            //カラム設定
            melodyList.Columns.Add("VAL", typeof(int));
            // VAL holds the number stored in the grid cell and, as text, in setData column 2; NAME
            // is the text shown in the drop-down.
            melodyList.Columns.Add("NAME", typeof(string));

            //レコードの追加
            melodyList.Rows.Add(new Object[] { -1, "----" });
            // -1 is shown as "----"; dgvSettings_CellValidating compares the shown text with
            // "----" to find a row without a melody.
            melodyList.Rows.Add(new Object[] { 0, "0 カノン" });
            melodyList.Rows.Add(new Object[] { 1, "1 きらきら星" });
            melodyList.Rows.Add(new Object[] { 2, "2 ノクターン" });
            melodyList.Rows.Add(new Object[] { 3, "3 ボレロ" });
            melodyList.Rows.Add(new Object[] { 4, "4 メヌエット" });
            melodyList.Rows.Add(new Object[] { 5, "5 愛の挨拶" });
            melodyList.Rows.Add(new Object[] { 6, "6 愛の夢" });
            melodyList.Rows.Add(new Object[] { 7, "7 乾杯の歌" });
            melodyList.Rows.Add(new Object[] { 8, "8 電子音1" });
            melodyList.Rows.Add(new Object[] { 9, "9 電子音2" });

            //コンボボックスへセット
            ColumnMelody.DataSource = melodyList;
            ColumnMelody.DisplayMember = "NAME";
            // With ValueMember VAL the melody cell's Value is the int, which DgvToArray stores as
            // text such as "3" and ArrayToDgv parses back.
            ColumnMelody.ValueMember = "VAL";
        }

        /// <summary>
        /// COMポートボックスドロップダウンイベント
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void portSelectBox_DropDown(object sender, EventArgs e)
        {
            //ポートコンボボックス要素クリア
            portSelectBox.Items.Clear();
            //内部でCOMポートのリストを生成し、ポートコンボボックスへ追加
            portSelectBox.Items.AddRange(SerialPort.GetPortNames());

            // The list is rebuilt on each drop-down so newly attached ports appear; with no ports
            // it stays empty and nothing is selected, and SerialConnect then gets an empty port
            // name.
            if (portSelectBox.Items.Count != 0)
            {
                //ポートコンボボックスにアイテムがあれば、一致検索する
                int i = 0;
                // Selects the port whose name equals the saved ID_ComPort setting, e.g. ports COM1
                // and COM3 with COM3 saved gives index 1; if the loop ends without a match, i
                // equals Items.Count and the first port is chosen.
                for (; i < portSelectBox.Items.Count; i++)
                {
                    //保存設定IDと一致していたらそれを選択して終了
                    if (portSelectBox.Items[i].ToString() == Properties.Settings.Default.ID_ComPort)
                    {
                        //ポートコンボボックスアイテム位置を記憶
                        portSelectBox.SelectedIndex = i;
                        break;
                    }
                }

                //一致したポートコンボボックスアイテムがなかった場合、先頭を選択する
                if (i >= portSelectBox.Items.Count)
                {
                    //ポートコンボボックスアイテム一致せず
                    portSelectBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// メニューバー：設定保存⇒メニューのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">メニューのクリックイベントハンドラからのパラメータ</param>
        /// <param name="e">メニューのクリックイベントハンドラからのパラメータ</param>
        private void 送信機の設定内容をファイルに保存するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //書込み確認メッセージ
            if (MessageBox.Show("確定してある入力内容をファイルに保存します。\r\nよろしければ、OKボタンを押してください。\r\n\r\n入力内容を確定していない場合は、「キャンセル」を押して\r\n入力画面に戻り、入力内容を確定してください", "保存確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) ==
                System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            //ファイル出力
            Directory.SetCurrentDirectory(Application.StartupPath);

            saveFileDialog1.Title = "ファイルを保存する";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            // The filter limits the dialog to .csv files; FileName is cleared so the dialog opens
            // without a preset name.
            saveFileDialog1.Filter = "*.csv|*.csv";
            saveFileDialog1.FileName = "";

            //ダイアログ表示
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //リストボックスを初期化
                listBox1.Items.Clear();

                SetListBoxLine("");
                SetListBoxLine("----ファイル保存----");

                // false overwrites an existing file; the text is written in Shift-JIS, the same
                // encoding the load handler reads with.
                using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false, enc))
                {
                    // Only setData is written, not the grid, so edits not yet confirmed with
                    // btnConfirm are left out of the file.
                    for (int i = 0; i < 80; i++)
                    {
                        //Serialとメロディが両方とも入力されていたら、ファイルに出力することとする
                        if (setData[i, 0] != "" && setData[i, 2] != "")
                        {
                            // Each kept row becomes one line serial,name,melody, e.g.
                            // 12345678,ABC,3 followed by CRLF; the load handler splits such lines
                            // on commas back into three fields.
                            String saveData = setData[i, 0];
                            saveData += ",";
                            saveData += setData[i, 1];
                            saveData += ",";
                            saveData += setData[i, 2];
                            saveData += "\r\n";
                            sw.Write(saveData);
                        }
                    }
                }

                SetListBoxLine("設定情報をファイルに保存しました。");
            }
        }

        /// <summary>
        /// メニューバー：送信機の設定内容をファイルから読込むToolStripMenuItem⇒メニューのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">メニューのクリックイベントハンドラからのパラメータ</param>
        /// <param name="e">メニューのクリックイベントハンドラからのパラメータ</param>
        private void 送信機の設定内容をファイルから読込むToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //ファイル読込み
            Directory.SetCurrentDirectory(Application.StartupPath);

            openFileDialog1.Title = "ファイルを開く";
            openFileDialog1.InitialDirectory = Application.StartupPath;
            openFileDialog1.Filter = "*.csv|*.csv";
            openFileDialog1.FileName = "";

            //ダイアログ表示
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //リストボックスを初期化
                listBox1.Items.Clear();

                SetListBoxLine("");
                SetListBoxLine("----ファイル読込み----");

                // Read with the same Shift-JIS encoding the save handler writes with.
                using (StreamReader sr = new StreamReader(openFileDialog1.FileName, enc))
                {
                    // writeCount is the next free row of readData and ends up as the number of
                    // lines read.
                    int writeCount = 0;
                    // 読込んだ内容はファイルの最後まで正しい場合にだけ setData へ移す
                    string[,] readData = new string[80, 3];
                    // Peek returns -1 at end of file, so lines are read until none remain; any
                    // empty line splits into one field and is rejected by the check below.
                    while (sr.Peek() >= 0)
                    {
                        // Split keeps empty fields, so a line "12345678,,3" gives three fields
                        // with an empty display name.
                        String[] writeData = sr.ReadLine().Split(',');
                        int melody;

                        // Lines of three or four comma-separated fields whose third field is an
                        // integer are accepted. Only the first three are stored, and no other
                        // value is checked.
                        if (writeData.Length < 3 || writeData.Length > 4 || !int.TryParse(writeData[2], out melody))
                        {
                            SetListBoxLine("ファイルの形式が正しくありません。");
                            return;
                        }

                        // More than 80 lines is rejected. On either rejection the return skips
                        // ArrayToDgv and leaves setData as it was, so the grid and setData keep
                        // their old values.
                        if (writeCount >= 80)
                        {
                            SetListBoxLine("ファイルの形式が正しくありません。");
                            return;
                        }

                        //メロディ番号以外は値の中身チェックはせず ファイル選択 ⇒ DgvSettingに値をセット
                        readData[writeCount, 0] = writeData[0];
                        readData[writeCount, 1] = writeData[1];
                        readData[writeCount, 2] = writeData[2];
                        writeCount = writeCount + 1;
                    }

                    // ファイルにない行はメロディ（設定なし）の空行とする
                    for (; writeCount < 80; writeCount++)
                    {
                        // Rows after the last file line get an empty serial and name and melody
                        // "-1", the same values DgvInit leaves, so ArrayToDgv can parse every
                        // melody entry.
                        readData[writeCount, 0] = "";
                        readData[writeCount, 1] = "";
                        readData[writeCount, 2] = "-1";
                    }
                    // setData is swapped only after the whole file passed the checks; the grid is
                    // refreshed from it next, and the loaded data is already what save and write
                    // use, without pressing btnConfirm.
                    setData = readData;
                }

                //Array内容をDgvへコピー
                ArrayToDgv();
                SetListBoxLine("設定情報をファイルから読込みました。");
            }
        }

        /// <summary>
        /// 終了メニューのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">メニューのクリックイベントハンドラからのパラメータ</param>
        /// <param name="e">メニューのクリックイベントハンドラからのパラメータ</param>
        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from stopping the thread or closing the port are ignored so that
                // Application.Exit still runs in the finally block.
                SerialClose();
            }
            catch (Exception)
            {

            }
            finally
            {
                // Application.Exit raises FormClosing, whose SerialClose call is skipped once the
                // port is closed.
                Application.Exit();
            }
        }

        /// <summary>
        /// 受信機の送信機登録設定を初期化するイベントハンドラ
        /// </summary>
        /// <param name="sender">メニューのクリックイベントハンドラからのパラメータ</param>
        /// <param name="e">メニューのクリックイベントハンドラからのパラメータ</param>
        private void 受信機の送信機登録設定を初期化するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //書込み確認メッセージ
            if (MessageBox.Show("受信機の送信機登録設定を初期化します。\r\nよろしければ、OKボタンを押してください。\r\n\r\n※処理中は、絶対に受信機を抜かないように注意してください。", "設定初期化確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) ==
                System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            //画面操作不可設定
            FormControlDisable();

            //プログレスバーの初期化
            progressBar1.Maximum = 3;
            progressBar1.Minimum = 0;
            // Maximum 3 matches the three UpdateProgressBar calls on the success path.
            progressBar1.Value = progressBar1.Minimum;

            // リストボックスを初期化
            listBox1.Items.Clear();

            SetListBoxLine("");
            SetListBoxLine("----設定内容の初期化----");

            // Every return inside this try still runs the finally block, which closes the port and
            // turns the controls back on.
            try
            {
                //COMポート接続
                if (SerialConnect() != 0)
                {
                    SetListBoxLine("COMポートに接続できませんでした。");
                    return;
                }

                SetListBoxLine("設定内容の初期化中です。");

                UpdateProgressBar();
                // Both commands only need some reply within the SerialWrite timeout; the reply
                // text is not checked here.
                if (SerialWrite(":IDD --------") != 0)
                {
                    SetListBoxLine("通信がタイムアウトしました");
                    return;
                }

                //保存設定
                UpdateProgressBar();
                if (SerialWrite(":IDE") != 0)
                {
                    SetListBoxLine("通信がタイムアウトしました。");
                    return;
                }

                UpdateProgressBar();
                SetListBoxLine("設定内容の初期化が完了しました。");
            }
            finally
            {
                //COMポート切断
                SerialClose();

                //画面操作可能
                FormControlEnable();
            }
        }

        /// <summary>
        /// 使用マニュアルのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">コントロールソースからのパラメータ</param>
        /// <param name="e">イベント引数</param> 
        private void 使用マニュアルToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the PDF in the マニュアル folder next to the executable with its associated
                // program; any exception, not only a missing file, shows the same message.
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\マニュアル\\PC専用ソフトウェア_使用マニュアル.pdf");
            }
            catch
            {
                MessageBox.Show("使用マニュアルのファイルが見つかりません。");
            }
        }

        /// <summary>
        /// バージョン情報のクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">コントロールソースからのパラメータ</param>
        /// <param name="e">イベント引数</param>
        private void バージョン情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //バージョン情報表示
            FormAbout formAbout = new FormAbout();
            // ShowDialog blocks until the about form closes; a form shown with ShowDialog is not
            // disposed on close, so Dispose frees it here.
            formAbout.ShowDialog();
            formAbout.Dispose();
        }

        /// <summary>
        /// 入力値確定イベントハンドラ
        /// </summary>
        /// <param name="sender">コントロールソースからのパラメータ</param>
        /// <param name="e">イベント引数</param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            //リストボックスの初期化
            listBox1.Items.Clear();

            // Confirming copies the grid into setData; only after this do file save and receiver
            // write see the grid edits.
            SetListBoxLine("");
            SetListBoxLine("----入力内容の確定----");

            //Dgv内容をArrayへコピー
            DgvToArray();

            SetListBoxLine("入力内容を確定しました。");
            MessageBox.Show("入力内容を確定しました。", "入力内容確定", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// チェックボックスチェック状態で入力値削除イベントハンドラ
        /// 削除チェックが立っている行の入力値を削除する
        /// </summary>
        /// <param name="sender">コントロールソースからのパラメータ</param>
        /// <param name="e">イベント引数</param>
        private void btnErase_Click(object sender, EventArgs e)
        {
            //書込み確認メッセージ
            if (MessageBox.Show("チェックがついている入力項目を削除します。\r\nよろしければ、OKボタンを押してください。\r\n\r\n※削除した項目は元に戻すことはできません。", "項目削除確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                return;
            }

            //チェックボックスON状態の場合は、該当行の要素を削除
            for (int i = 0; i < 80; i++)
            {
                // Cells[4] is the delete checkbox, whose TrueValue is the string "1"; an unchecked
                // or never-touched cell holds "0" or null, and the row is left alone.
                if ((String)dgvSettings.Rows[i].Cells[4].Value == "1")
                {
                    // Only the grid is cleared; setData keeps the old row until btnConfirm copies
                    // the grid again, so save and write still use it until then.
                    dgvSettings.Rows[i].Cells[1].Value = null;
                    dgvSettings.Rows[i].Cells[2].Value = null;
                    dgvSettings.Rows[i].Cells[3].Value = -1; // メロディ（設定なし）
                    dgvSettings.Rows[i].Cells[4].Value = null;
                }
            }
        }

        /// <summary>
        /// 設定情報を見守りセンサーへ書き込むイベントハンドラ
        /// </summary>
        /// <param name="sender">コントロールソースからのパラメータ</param>
        /// <param name="e">イベント引数</param>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            //書込み確認メッセージ
            if (MessageBox.Show("確定してある入力内容を受信機に書込みます。\r\nよろしければ、OKボタンを押してください。\r\n\r\n入力内容を確定していない場合は、「キャンセル」を押して\r\n入力画面に戻り、入力内容を確定してください。\r\n", "設定書込み確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) ==
                System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            //画面操作不可設定
            FormControlDisable();

            //プログレスバーの初期化
            progressBar1.Maximum = 84;
            progressBar1.Minimum = 0;
            // 84 steps = one before :IDD, one after it, one per row for 80 rows, one after :IDE
            // and one after :IDW.
            progressBar1.Value = progressBar1.Minimum;

            //リストボックスの初期化
            listBox1.Items.Clear();

            SetListBoxLine("");
            SetListBoxLine("----設定情報の書込み----");

            try
            {
                //COMポート接続
                if (SerialConnect() != 0)
                {
                    SetListBoxLine("COMポートに接続できませんでした。");
                    return;
                }

                SetListBoxLine("設定内容の書込み中です。");

                UpdateProgressBar();
                if (SerialWrite(":IDD --------") != 0)
                {
                    SetListBoxLine("通信がタイムアウトしました。");
                    // This path closes the port itself and fills the bar; the finally block calls
                    // SerialClose again, which does nothing once IsOpen is false.
                    SerialClose();
                    progressBar1.Value = progressBar1.Maximum;
                    return;
                }

                //ID格納最大数
                UpdateProgressBar();
                for (int i = 0; i < 80; i++)
                {
                    //Serialとメロディが両方とも入力されていたら、受信機に登録することとする
                    if (setData[i, 0] != "" && setData[i, 2] != "-1")
                    {
                        // Rows with an empty serial or with melody "-1" are skipped here but still
                        // advance the bar below.
                        String displayName = setData[i, 1];

                        //見守りSENSEαの仕様に合わせて表示名を12桁にする
                        while (displayName.Length < 12)
                        {
                            // Pads with spaces to 12 characters, e.g. "ABC" gets nine spaces; a
                            // name already 12 or more characters long is sent unchanged.
                            displayName += " ";
                        }

                        // Example: serial 12345678, name ABC and melody 3 give ":IDS 12345678,"
                        // then ABC with nine trailing spaces, then ",3".
                        String sndData = setData[i, 0] + "," + displayName + "," + setData[i, 2];
                        if (SerialWrite(":IDS " + sndData) != 0)
                        {
                            SetListBoxLine("通信がタイムアウトしました。");
                            return;
                        }

                        //レスポンスの先頭29文字を除去し、"OK"であれば正常終了
                        if (rcvData.Length > 29)
                        {
                            // rcvData holds the reply lines joined by commas; it must be longer
                            // than 29 characters and the text after the first 29 must be exactly
                            // "OK", otherwise writing stops with the earlier rows already sent.
                            rcvData = rcvData.Remove(0, 29);
                        }
                        else
                        {
                            SetListBoxLine("設定内容の書込みに失敗しました。");
                            return;
                        }

                        if (rcvData != "OK")
                        {
                            SetListBoxLine("設定内容の書込みに失敗しました。");
                            return;
                        }
                    }

                    UpdateProgressBar();
                }

                //保存
                if (SerialWrite(":IDE") != 0)
                {
                    SetListBoxLine("通信がタイムアウトしました。");
                    return;
                }

                UpdateProgressBar();
                // As with the rows, for :IDE and :IDW only a reply arriving in time is checked,
                // not its text.
                if (SerialWrite(":IDW") != 0)
                {
                    SetListBoxLine("通信がタイムアウトしました。");
                    return;
                }

                UpdateProgressBar();
                SetListBoxLine("設定内容の書込みが完了しました。");
            }
            finally
            {
                //COMポート切断
                SerialClose();

                //画面操作可能
                FormControlEnable();
            }
        }

        /// <summary>
        /// 設定情報を読込み 見守りセンサー ⇒ 本アプリ　へ 書き込むイベントハンドラ
        /// </summary>
        /// <param name="sender">コントロールソースからのパラメータ</param>
        /// <param name="e">イベント引数</param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            //書込み確認メッセージ
            if (MessageBox.Show("受信機の設定内容を読出します。\r\nよろしければ、OKボタンを押してください。\r\n\r\n※処理中は、絶対に受信機を抜かないように注意してください。", "設定読出し確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) ==
                System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            //画面操作不可設定
            FormControlDisable();

            //プログレスバーの初期化
            progressBar1.Maximum = 3;
            progressBar1.Minimum = 0;
            // Three steps: before :IDR, after it, and at the end.
            progressBar1.Value = progressBar1.Minimum;

            //リストボックスの初期化
            listBox1.Items.Clear();

            SetListBoxLine("");
            SetListBoxLine("----設定内容の読出し----");

            try
            {
                //COMポート接続
                if (SerialConnect() != 0)
                {
                    SetListBoxLine("COMポートに接続できませんでした。");
                    return;
                }

                SetListBoxLine("設定内容の読出し中です。");

                UpdateProgressBar();
                if (SerialWrite(":IDR") != 0)
                {
                    SetListBoxLine("通信がタイムアウトしました。");
                    return;
                }

                //DGVの初期化
                UpdateProgressBar();
                // DgvInit clears the grid to 80 empty rows and, through DgvToArray, resets setData
                // to "", "", "-1", so rows missing from the reply end up empty.
                DgvInit();

                // A reply of five characters or fewer leaves the grid empty, and the completion
                // message is still shown.
                if (rcvData.Length > 5)
                {
                    //先頭5文字を除去
                    rcvData = rcvData.Remove(0, 5);

                    //受信内容を「SerialNo」＋「表示名」＋「設定メロディ番号」に分割
                    //,区切りでString配列に保存
                    String[] rcvArray = rcvData.Split(',');

                    // Line breaks and the commas within lines both arrive as commas, so the reply
                    // is one flat list taken three fields at a time.
                    for (int n = 0; n < rcvArray.Length; n++)
                    {
                        int recvRow;
                        int recvCol;

                        //受信配列要素３つ分で1行とする
                        //配列要素番号÷３の商が行番号、余りが列番号
                        //0・・・「Serial」、1・・・「表示名」、2・・・「メロディ」

                        recvRow = n / 3;   //行
                        // Example: field n = 7 gives row 7 / 3 = 2 and column 7 % 3 = 1, the
                        // display name of the third row.
                        recvCol = n % 3;   //列

                        switch (recvCol)
                        {
                            case 0:
                                setData[recvRow, recvCol] = rcvArray[n]; //serial
                                break;

                            case 1:
                                // TrimEnd removes only spaces at the end, e.g. "ABC   " becomes
                                // "ABC".
                                setData[recvRow, recvCol] = rcvArray[n].TrimEnd(' '); //表示名 → 後ろの空白を削除
                                break;

                            case 2:
                                setData[recvRow, recvCol] = rcvArray[n]; //メロディ
                                break;
                        }
                    }

                    //Array内容をDgvへコピー
                    ArrayToDgv();
                }

                UpdateProgressBar();
                SetListBoxLine("設定内容の読込みが完了しました。");
            }
            finally
            {
                //COMポート切断
                SerialClose();

                //画面操作可能
                FormControlEnable();
            }
        }

        /// <summary>
        /// シリアル値入力チェック
        /// </summary>
        /// <param name="_serial">シリアル値</param>
        /// <returns></returns>
        private bool IsSerialCorrect(String _serial)
            {
            bool flg = true;
            // The pattern matches any single character that is not an ASCII digit.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^0-9]");

            // An empty value is accepted so a row can stay blank; otherwise it must be exactly 8
            // characters, all digits, so "1234567a" and "1234567" both fail.
            if (_serial != "")
            {
                if (_serial.Length != 8 || re.IsMatch(_serial))
                {
                    flg = false;
                }
            }

            return flg;
        }

        /// <summary>
        /// 名前入力チェック
        /// </summary>
        /// <param name="name">名前</param>
        /// <returns></returns>
        private bool IsNameCorrect(String name)
        {
            bool flg = true;
            // Inside the brackets the parentheses and | are literal, so the allowed set is space,
            // 0-9, every code point from A to z (including [ \ ] ^ _ `), half-width katakana ｦ
            // through ﾟ, and ( ) |; a match means some other character is present.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^( |0-9|A-z|ｦ-ﾟ)]");
            // null and empty names pass.
            if ((name != null) && (re.IsMatch(name)))
            {
                flg = false;
            }


            return flg;
        }

        /// <summary>
        /// シリアル接続処理を行います
        /// </summary>
        /// <returns>接続結果</returns>
        /// <remarks>
        /// 正常終了：0・・・COMポートのオープンに成功した場合
        /// 異常終了：1・・・COMポートのオープンに失敗した場合
        /// </remarks>
        private int SerialConnect()
        {
            try
            {
                // If the port is still open from an earlier connect, the connection is refused
                // instead of reconfiguring the open port.
                if (serialPort1.IsOpen) //ポートを開いているか？
                {
                    // メッセージボックスを表示
                    MessageBox.Show(portSelectBox.Text + "は他で利用されています。", TLE_MSG_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 1;
                }
                //ポートの設定
                serialPort1.PortName   = portSelectBox.Text;    //使用するポートを選択
                serialPort1.BaudRate   = 19200;                 //通信速度（19200bps）※１秒間に送られるビット数 [Baud]
                serialPort1.Parity     = Parity.None;           //偶数/奇数パリティの設定
                serialPort1.DataBits   = 8;                     //データビット（8ビット）
                serialPort1.StopBits   = StopBits.One;          //ストップビット（1ビット）
                serialPort1.Handshake  = Handshake.None;        //ハンドシェイクをonにするかの設定
                serialPort1.Encoding   = Encoding.GetEncoding(932); //送受信データで使用するエンコーディング（文字コードSHIFT-JIS）
                // WriteLine appends CRLF to each command, and ReadLine in SerialRead splits
                // replies at CRLF.
                serialPort1.NewLine    = "\r\n";                //改行を意味するコード;

                //ReadLineタイムアウト無し
                serialPort1.ReadTimeout = System.IO.Ports.SerialPort.InfiniteTimeout;

                // COMポートを開く
                serialPort1.Open();

                //ポート設定が正しくセットされているかをチェック
                if (serialPort1.IsOpen)
                {
                    //受信機へ改行を送信する
                    serialPort1.WriteLine("");
                    // An empty line goes out first; after 100 ms both buffers are discarded, and
                    // the read thread is not running yet, so any reply to it never reaches
                    // rcvData.
                    Thread.Sleep(100);

                    //受信バッファをクリアする
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();

                    //シリアル受信処理スレッドを生成
                    serialReadThread = new Thread(this.SerialRead);
                    //シリアル受信処理スレッドを起動
                    serialReadThread.Start();

                    // A new thread is started on each successful connect and kept in the static
                    // serialReadThread, which SerialClose stops.
                    return 0;
                }
                return 1;
            }
            catch (Exception ex)
            {
                // メッセージボックスを表示
                MessageBox.Show(ex.Message, TLE_MSG_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
        }

        /// <summary>
        /// シリアル切断処理を行います
        /// </summary>
        private void SerialClose()
        {
            // COMポートが開いているか判定
            if (serialPort1.IsOpen)
            {
                // SerialRead never leaves its loop, so Join waits the full waitTime of one second
                // and Abort then ends the thread before the port is closed.
                if (serialReadThread.IsAlive == true)
                {
                    // COMポートを閉じる前に読み取りスレッドを終わらせる
                    serialReadThread.Join(waitTime);
                    serialReadThread.Abort();
                }
                // COMポートを閉じる
                serialPort1.Close();
            }
        }

        /// <summary>
        /// シリアル受信Readを行います。このメソッドはシリアル受信処理スレッドにて実行されます
        /// </summary>
        private void SerialRead()
        {
            // Runs on its own thread, polling every 10 ms; it reads only while rcvFlg is false, so
            // after one reply is taken further bytes wait in the port until SerialWrite resets the
            // flag and discards them.
            while (true)
            {
                Thread.Sleep(10);

                if (rcvFlg == false)
                {
                    // Exceptions, such as those from a port closed meanwhile, are swallowed and
                    // polling goes on.
                    try
                    {
                        // COMポートにデータが存在している場合のみ処理を実行
                        if (serialPort1.BytesToRead > 1)
                        {
                            while (serialPort1.BytesToRead > 1)
                                {
                                //受信した行を,区切りでバッファに連結していく
                                rcvData = rcvData + serialPort1.ReadLine() + ",";

                                //複数行に渡って受信している時に、データが空のままReadしないように
                                Thread.Sleep(50);
                            }
                            //最後の文字の不要文字を削除
                            rcvData = rcvData.TrimEnd(',');
                            // Set only after rcvData is complete; SerialWrite treats the flag as
                            // the end of the reply.
                            rcvFlg = true;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// シリアル送受信処理を行います
        /// </summary>
        /// <param name="_sndData">送信データ</param>
        /// <returns>送受信結果</returns>
        /// <remarks>
        /// 正常終了：0・・・正常に受信完了した場合
        /// 異常終了：1・・・規定時間内に受信が完了しなかった場合
        /// </remarks>
        private int SerialWrite(string _sndData)
        {
            try
            {
                //受信バッファをクリアする
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();

                //シリアル受信データをクリアする
                rcvData = "";
                // Both are reset before WriteLine, so a quick reply stored by SerialRead cannot be
                // wiped afterwards.
                rcvFlg = false;

                //データ書込
                serialPort1.WriteLine(_sndData);

                int TimeoutCounter = 0;

                // The limit counts 1000 passes of Sleep(10), so the wait is at least about ten
                // seconds. SerialRead sets the flag only after the last line, with a 50 ms pause
                // per line, so a reply of n lines uses about n × 50 ms of this budget: about
                // 4 seconds for the 81 lines of a full :IDR reply.
                while (TimeoutCounter < 1000)   //規定回数でタイムアウトする
                {
                    //カウントとタイマーをセット
                    TimeoutCounter = TimeoutCounter + 1;
                    Thread.Sleep(10);

                    //rcvFlgが指定値になったらOKとみなす
                    if (rcvFlg == true)
                    {
                        // 0 only means some reply arrived; its content stays in rcvData for the
                        // caller to check.
                        return 0;
                    }
                }
                return 1;

            }
            catch
            {
                // Any exception, for example from a closed port, is reported as failure the same
                // way as a timeout.
                return 1;
            }
        }

        /// <summary>
        /// DataGridView ⇒ 配列へ入力値をコピー
        /// </summary>
        private void DgvToArray()
        {
            //Dgv内容を配列へコピー
            for (int i = 0; i < 80; i++)
            {
                // Grid columns 1 to 3 map to setData columns 0 to 2; column 0 (No.) and column 4
                // (delete box) are not copied.
                for (int j = 0; j < 3; j++)
                {
                    if (dgvSettings.Rows[i].Cells[j + 1].Value != null)
                    {
                        // The melody cell holds an int from melodyList, so -1 is stored as "-1"; a
                        // null cell becomes "".
                        setData[i, j] = dgvSettings.Rows[i].Cells[j + 1].Value.ToString();
                    }
                    else
                    {
                        setData[i, j] = "";
                    }
                }
            }
        }

        /// <summary>
        /// 配列 ⇒ DataGrid Viewへコピー
        /// </summary>
        private void ArrayToDgv()
        {
            // Moves the selection to the first cell of the first row before all 80 rows are
            // overwritten.
            dgvSettings.Rows[0].Cells[0].Selected = true;
            for (int i = 0; i < 80; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (j == 2)
                    {
                        // int.Parse needs every setData melody to be numeric; file load and
                        // DgvInit fill rows without data with "-1".
                        dgvSettings.Rows[i].Cells[j + 1].Value = int.Parse(setData[i, j]);
                    }
                    else
                    {
                        dgvSettings.Rows[i].Cells[j + 1].Value = setData[i, j];
                    }
                }
            }
        }

        /// <summary>
        /// ユーザインターフェース操作イベントハンドラ
        /// </summary>
        /// <param name="sender">コントロールソースからのパラメータ</param>
        /// <param name="e">イベント引数</param> 
        private void dgvSettings_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                // シリアルNo
                case 1:
                    // Input method is turned off for the serial column and set to half-width
                    // katakana for the display name; other columns keep whatever mode was set
                    // last.
                    dgvSettings.ImeMode = ImeMode.Disable;
                    break;
                // 表示名
                case 2:
                    dgvSettings.ImeMode = ImeMode.KatakanaHalf;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 入力値チェックイベントハンドラ
        /// </summary>
        /// <param name="sender">コントロールソースからのパラメータ</param>
        /// <param name="e">イベント引数</param> 
        private void dgvSettings_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                // シリアルNo
                case 1:
                    //入力値に半角数字以外が含まれているなら
                    string serialNo = e.FormattedValue.ToString();
                    // FormattedValue is the text being committed; setting Cancel keeps the cell in
                    // edit mode until a valid value is entered.
                    if (IsSerialCorrect(serialNo) == false)
                    {
                        MessageBox.Show("8桁の数字を入力してください。", "シリアルNo.入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Cancel = true;
                        break;
                    }

                    //シリアル番号に重複がないかチェック
                    if (CheckSerialDup(serialNo, e.RowIndex) != 0)
                    {
                        // CheckSerialDup compares with the current values of the other 79 rows, so
                        // no two rows can hold the same serial.
                        MessageBox.Show("入力したシリアルNo.は既に入力されています。", "シリアルNo.入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Cancel = true;
                    }
                    break;

                // 表示名
                case 2:
                    //入力値に半角数字、半角英字、半角カナ、空白以外が含まれているなら
                    string name = e.FormattedValue.ToString();

                    if (IsNameCorrect(name) == false)
                    {

                        MessageBox.Show("使用できない文字が含まれています。\r\n入力内容を確認してください。", "表示名入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Cancel = true;
                    }
                    break;

                //シリアルNoが入力済でメロディが未入力だったらメッセージを出して、編集モードへ移行
                // メロディ
                case 3:
                    // For the combo column FormattedValue is the shown NAME text, so "----" means
                    // melody -1.
                    string melody = (String)e.FormattedValue;
                    string serial = dgvSettings.Rows[e.RowIndex].Cells[1].FormattedValue.ToString();
                    // A row with a serial must have a melody, while a row without one may keep
                    // "----"; the check only runs when the melody cell itself is validated.
                    if (melody == "----" && serial != "")
                    {
                        MessageBox.Show("メロディーを入力してください。", "メロディ入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Cancel = true;
                    }

                    break;


                default:
                    //それ以外の列に対しては何もしない
                    break;
            }
        }

        /// <summary>
        /// シリアル№に重複がないかチェック
        /// </summary>
        /// <param name="_serial">シリアル値</param>
        /// <param name="_rowNum">行位置</param>
        /// <returns>重複がある場合1、ない場合0を返す</returns>
        private int CheckSerialDup(String _serial, int _rowNum)
        {
            for (int i = 0; i < 80; i++)
            {
                // Reads each row's formatted text; the row being edited is skipped by index, since
                // its cell still holds the old value.
                String tmp_serial = (String)dgvSettings.Rows[i].Cells[1].FormattedValue;
                if (tmp_serial != "" && i != _rowNum && tmp_serial == _serial)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// リストボックスへ文字列追加処理
        /// </summary>
        /// <param name="_string">追加文字列</param>
        private void SetListBoxLine(String _string)
        {
            listBox1.Items.Add(_string);
            // TopIndex scrolls so the newest line is visible; Refresh repaints at once because
            // callers run long serial exchanges on the UI thread.
            listBox1.TopIndex = listBox1.Items.Count - 1;//リストボックスのスクロール
            listBox1.Refresh();
        }

        /// <summary>
        /// プログレスバーの処理を行います。
        /// </summary>
        private void UpdateProgressBar()
        {
            progressBar1.Increment(1);
            progressBar1.Refresh();
            // DoEvents lets the window repaint and handle input while the exchange blocks this
            // thread.
            Application.DoEvents();
        }

        private void FormMain_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to CellEndEdit in the designer; the body is empty.
        /// </summary>
        private void dgvSettings_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
