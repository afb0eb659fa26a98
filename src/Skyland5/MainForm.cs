using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Skyland5
{
    /// <summary>
    /// The main window: the game writes to the output box, and each line typed in the command
    /// box goes to the game when Enter is pressed.
    /// </summary>
    partial class MainForm : Form, IOutputDisplay
    {
        private SkylandGame m_game;

        public MainForm()
        {
            InitializeComponent();
            m_game = new SkylandGame(this, Path.GetDirectoryName(Application.ExecutablePath));
        }

        #region "IOutputDisplay"
        public void Write(string text)
        {
            m_output.AppendText(text);
            m_output.ScrollToCaret();
        }

        public void WriteLine(string text)
        {
            Write(text + Environment.NewLine);
        }

        public void WriteLine(string text, Color c)
        {
            m_output.SelectionStart = m_output.TextLength;
            m_output.SelectionColor = c;
            WriteLine(text);
            m_output.SelectionColor = m_output.ForeColor;
        }

        public void SetGameEnded()
        {
            m_command.Enabled = false;
        }
        #endregion

        #region "Event Handlers"
        private void MainForm_Load(object sender, EventArgs e)
        {
            m_game.Start();
            UpdateTime();
        }

        private void m_command_KeyDown(object sender, KeyEventArgs e)
        {
            // Mono still hands keys to a box that was disabled while it had the focus.
            if (e.KeyCode != Keys.Enter || !m_command.Enabled)
            {
                return;
            }
            e.SuppressKeyPress = true;
            string line = m_command.Text;
            m_command.Clear();
            WriteLine("> " + line);
            m_game.ProcessUserCommand(line);
            UpdateTime();
        }

        private void saveGameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                m_game.State.Save(m_saveDialog.FileName);
            }
        }

        private void restoreGameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_openDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                m_game.State.Load(m_openDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "The game could not be restored: " + ex.Message, Text);
                return;
            }
            m_command.Enabled = true;
            WriteLine("");
            m_game.OnRestoredGame();
            UpdateTime();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutForm about = new AboutForm())
            {
                about.ShowDialog(this);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region "Private Methods"
        private void UpdateTime()
        {
            m_time.Text = "Time: " + m_game.GetTimeString();
        }
        #endregion
    }
}
