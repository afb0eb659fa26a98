using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Skyland5.Tests
{
    /// <summary>
    /// Drives the real main window; needs a display (xvfb-run).
    /// </summary>
    public class MainFormTests
    {
        private MainForm m_form = new MainForm();

        private T Find<T>(string name) where T : Control
        {
            return (T)m_form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Types a line in the command box and presses Enter, through the box's own key event.
        /// </summary>
        private void Enter(string line)
        {
            var box = Find<TextBox>("m_command");
            box.Text = line;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        private Color ColorOf(string text)
        {
            var output = Find<RichTextBox>("m_output");
            output.Select(output.Text.IndexOf(text), text.Length);
            return output.SelectionColor;
        }

        private void Click(string item)
        {
            m_form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(i => i.Name == item).PerformClick();
        }

        [Fact]
        public void StartShowsCreditsAndOpeningLook()
        {
            m_form.Show();
            Assert.Equal(Color.White, ColorOf("Version 5.0"));
            Assert.Equal(Color.Yellow, ColorOf("Landing Field"));
            Assert.Contains("A brass lamp lies in the grass.", Find<RichTextBox>("m_output").Text);
            m_form.Close();
        }

        [Fact]
        public void CommandBoxSendsLineToGame()
        {
            m_form.Show();
            Enter("take lamp");
            Assert.Equal("", Find<TextBox>("m_command").Text);
            Enter("  ");
            Assert.EndsWith("Taken.\n>   \nYou forgot to type something.\n", Find<RichTextBox>("m_output").Text);
            m_form.Close();
        }

        [Fact]
        public void DeathStopsCommands()
        {
            m_form.Show();
            foreach (string line in new[] { "n", "wake keeper", "unlock door", "u", "jump then look" })
            {
                Enter(line);
            }
            Assert.False(Find<TextBox>("m_command").Enabled);
            Enter("look");
            string output = Find<RichTextBox>("m_output").Text;
            Assert.EndsWith("You leap from the tower and fall for a very long time.\r\n", output);
            m_form.Close();
        }

        [Fact]
        public void AboutOpensAndExitCloses()
        {
            m_form.Show();
            AboutForm shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.OfType<AboutForm>().FirstOrDefault();
                if (shown != null)
                {
                    timer.Stop();
                    shown.Close();
                }
            };
            timer.Start();
            Click("aboutToolStripMenuItem");
            Assert.NotNull(shown);
            Click("exitToolStripMenuItem");
            Assert.True(m_form.IsDisposed);
        }
    }
}
