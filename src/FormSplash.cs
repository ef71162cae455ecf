using System;
using System.Windows.Forms;

namespace MimamoriSenseSettingApp
{
    /// <summary>
    /// スプラッシュ画面
    /// </summary>
    public partial class FormSplash : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormSplash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面表示直後に描画を行います
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void FormSplash_Shown(object sender, EventArgs e)
        {
            // 呼出し元が表示中にスレッドを停止させるため、ここで描画を済ませる
            Application.DoEvents();
        }
    }
}
