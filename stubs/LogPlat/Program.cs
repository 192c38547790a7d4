// Stand-in for the play-statistics program LogPlat.exe: "LogPlat <screen name> <play log folder>
// ..." (as LogPlatCommunicator starts it) shows a window that lists, per screen, its name and the
// play log files (*.plylog) in its folder. No statistics are made.
using System;
using System.IO;
using System.Windows.Forms;

namespace LogPlat
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            TreeView tree = new TreeView();
            tree.Dock = DockStyle.Fill;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                TreeNode screen = tree.Nodes.Add(args[i] + " (" + args[i + 1] + ")");
                if (Directory.Exists(args[i + 1]))
                {
                    string[] files = Directory.GetFiles(args[i + 1], "*.plylog");
                    Array.Sort(files);
                    foreach (string file in files)
                    {
                        screen.Nodes.Add(Path.GetFileName(file));
                    }
                }
            }
            tree.ExpandAll();

            Form form = new Form();
            form.Text = "LogPlat";
            form.ClientSize = new System.Drawing.Size(480, 360);
            form.Controls.Add(tree);
            Application.Run(form);
        }
    }
}
