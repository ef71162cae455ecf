/*
 * Fills the version dialog's product and version labels from the running assembly, after
 * InitializeComponent has created those labels.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MimamoriSenseSettingApp
{
    /// <summary>
    /// バージョン情報画面
    /// </summary>
    public partial class FormAbout : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormAbout()
        {
            InitializeComponent();

            //アセンブリ情報から製品名とバージョンを表示
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Reads AssemblyProduct, which AssemblyInfo sets to MimamoriSenseSettingApp.
            labelProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            labelVersion.Text = String.Format("バージョン {0}", assembly.GetName().Version);
        }
    }
}
