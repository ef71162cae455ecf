// 受信機のスタンドイン（実機の代わりにシリアル回線の相手をする小さなコンソールプログラム）
//
// 実機の受信機は再現しません。FormMain のシリアル処理が使うコマンドにだけ応答します。
// 各コマンド行を受け取ると、その行をそのまま返し、続けて応答行を 1 回の書込みで送ります。
//   :IDD --------  登録をすべて消去し OK
//   :IDS ID,表示名,メロディ  同じ ID の登録を置き換えて（なければ追加して）OK
//   :IDE / :IDW    OK
//   :IDR           登録順に「ID,表示名,メロディ」を 1 件 1 行
// 登録内容は起動中のメモリにのみ保持します。
// 使い方: mono ReceiverStub.exe ポートのパス
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace ReceiverStub
{
    class Program
    {
        /// <summary>
        /// 登録済みの送信機（ID、表示名、メロディ）
        /// </summary>
        private static List<string[]> transmitters = new List<string[]>();

        static void Main(string[] args)
        {
            SerialPort port = new SerialPort(args[0], 19200, Parity.None, 8, StopBits.One);
            port.Handshake = Handshake.None;
            port.Encoding = Encoding.GetEncoding(932);
            port.NewLine = "\r\n";
            port.ReadTimeout = SerialPort.InfiniteTimeout;
            port.Open();

            while (true)
            {
                string line = port.ReadLine();
                List<string> answer = Answer(line);
                if (answer != null)
                {
                    answer.Insert(0, line);
                    port.Write(String.Join("\r\n", answer) + "\r\n");
                }
            }
        }

        /// <summary>
        /// コマンド行に対する応答行を返します。応答しない行には null を返します
        /// </summary>
        /// <param name="line">受信したコマンド行</param>
        /// <returns>応答行</returns>
        private static List<string> Answer(string line)
        {
            List<string> answer = new List<string>();
            if (line == ":IDD --------")
            {
                transmitters.Clear();
                answer.Add("OK");
            }
            else if (line.StartsWith(":IDS "))
            {
                string[] fields = line.Substring(5).Split(',');
                int index = transmitters.FindIndex(t => t[0] == fields[0]);
                if (index >= 0)
                {
                    transmitters[index] = fields;
                }
                else
                {
                    transmitters.Add(fields);
                }
                answer.Add("OK");
            }
            else if (line == ":IDE" || line == ":IDW")
            {
                answer.Add("OK");
            }
            else if (line == ":IDR")
            {
                foreach (string[] t in transmitters)
                {
                    answer.Add(String.Join(",", t));
                }
            }
            else
            {
                return null;
            }
            return answer;
        }
    }
}
