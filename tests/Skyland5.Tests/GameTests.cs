using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Skyland5.Tests
{
    /// <summary>
    /// Records what the game writes, and the lines it writes in color.
    /// </summary>
    class TestDisplay : IOutputDisplay
    {
        public StringBuilder Text = new StringBuilder();
        public List<string> Colored = new List<string>();
        public bool Ended;

        public void Write(string text)
        {
            Text.Append(text);
        }

        public void WriteLine(string text)
        {
            Text.AppendLine(text);
        }

        public void WriteLine(string text, Color c)
        {
            Colored.Add(c.Name + ":" + text);
            WriteLine(text);
        }

        public void SetGameEnded()
        {
            Ended = true;
        }
    }

    public class GameTests
    {
        private TestDisplay m_display = new TestDisplay();
        private SkylandGame m_game;

        public GameTests()
        {
            m_game = new SkylandGame(m_display, Path.GetDirectoryName(Application.ExecutablePath));
            m_game.Start();
        }

        /// <summary>
        /// Runs one line and returns only what it wrote.
        /// </summary>
        private string Type(string line)
        {
            m_display.Text.Clear();
            m_display.Colored.Clear();
            m_game.ProcessUserCommand(line);
            return m_display.Text.ToString();
        }

        private int Location(string name)
        {
            return m_game.State.GetObject(name).Location;
        }

        [Fact]
        public void CommandLinesSplitRepeatAndReplaceWords()
        {
            Assert.Equal("I do not see who or what you are referring to.", Type("drop it").Trim());
            Type("get the lamp, cube");
            Assert.Equal(500, Location("lamp"));
            Assert.Equal(500, Location("cube"));
            Type("drop it");
            Assert.Equal(500, Location("lamp"));
            Assert.Equal(0, Location("cube"));
        }

        [Fact]
        public void ParserRules()
        {
            var parser = new Parser(m_game.DataDir);
            var pronouns = new string[] { "lamp", null, "keeper" };
            var commands = parser.ParseEnteredString("Inspect  the lamp and cube then drop her and it. look", pronouns)
                .Select(c => string.Join(" ", c)).ToList();
            Assert.Equal(new[] { "examine lamp", "examine cube", "drop keeper", "drop lamp", "l" }, commands);
            Assert.Equal("<NONE>", parser.ParseEnteredString("wake him", pronouns).Single()[1]);
            Assert.Equal(new[] { "take", "and", "key" }, parser.ParseEnteredString("take and key", pronouns).Single());
        }

        [Fact]
        public void ZeroTimeCommandsTakeNoMove()
        {
            Assert.Contains("You aren't carrying anything.", Type("i"));
            Type("take lamp");
            Assert.Equal(new[] { "You are carrying:", "  a brass lamp" }, Lines(Type("inventory")));
            Assert.Equal(new[] { "You have earned 0 points out of a possible 800 in 0 hours and 1 minutes.",
                "This gives you the rank of Beginner." }, Lines(Type("score")));
            Assert.Equal("It is currently 11:01 AM.", Type("time").Trim());
            Assert.Contains("Verbose mode: On", Type("verbose"));
            Assert.Contains("Verbose mode: Off", Type("unverbose"));
            Assert.Equal(1, m_game.State.NumMoves);
            Assert.Equal(3, Lines(Type("wait")).Count(l => l == "Time goes by..."));
            Assert.Equal(4, m_game.State.NumMoves);
            Assert.Equal("You can't take inventory of a lamp.", Type("i lamp").Trim());
            Assert.Equal("You can't wait an owl.", Type("wait owl").Trim());
        }

        [Fact]
        public void ClockAndRank()
        {
            var times = new[] { 59, 60, 119, 135 }.Select(n => { m_game.State.NumMoves = n; return m_game.GetTimeString(); });
            Assert.Equal(new[] { "11:59 AM", "12:00 PM", "12:59 PM", "1:15 PM" }, times);
            var ranks = new[] { 100, 101, 600, 799, 800 }.Select(n => { m_game.State.Score = n; return m_game.GetScoreRank(); });
            Assert.Equal(new[] { "Beginner", "Amateur", "Skilled", "Expert", "Master" }, ranks);
        }

        [Fact]
        public void RoomScriptFirstThenGenParseThenUnknown()
        {
            Assert.Equal("You can't do that here.", Type("read plaque").Trim());
            Type("n");
            Assert.Contains("SKYLAND OBSERVATORY", Type("read plaque"));
            Assert.Equal("I don't understand that.", Type("lamp").Trim());
            Assert.Equal("I don't know the word \"xyzzy\".", Type("take xyzzy").Trim());
            Assert.Equal(3, m_game.State.NumMoves);
        }

        [Fact]
        public void MovingGivesFullLookThenShortRedraw()
        {
            string hall = Type("n");
            Assert.Equal(new[] { "Yellow:Observatory Hall" }, m_display.Colored);
            Assert.Contains("Brass instruments line the walls", hall);
            Assert.Equal(new[] { "", "Landing Field", "A brass lamp lies in the grass.  A glass cube glints at your feet.  "
                + "A huge boulder sits at the edge of the field.  " }, Lines(Type("s")));
            Type("verbose");
            Assert.Contains("Your skyship rests", Type("n. s"));
            Assert.Equal(0, m_game.State.CurRoomNum);
        }

        [Fact]
        public void TakeDropExamineAndChangeObjects()
        {
            Assert.Contains("Everything taken.", Type("take all"));
            Assert.Equal(0, Location("boulder"));
            Assert.Equal("A glass cube the size of a fist. A number glows on its face: 0.", Type("examine cube").Trim());
            Type("n");
            Assert.Contains("You couldn't take it all, so you took as much as possible.", Type("take all"));
            Assert.Equal(1, Location("stone"));
            Assert.Contains("Everything dropped.", Type("drop all"));
            Assert.Equal(1, Location("cube"));
            Assert.Contains("You have nothing to drop!", Type("drop all"));
            Assert.Contains("I don't see it here.", Type("take boulder"));
            Type("take lamp. light lamp. drop lamp");
            Assert.Equal("A dented brass lamp, burning brightly.", Type("examine lamp").Trim());
            Assert.Contains("A lit brass lamp glows here.", Type("look"));
        }

        [Fact]
        public void PuzzlesAndScore()
        {
            Type("n");
            Assert.Contains("The door at the top of the stairs is locked.", Type("u"));
            Assert.Contains("You have nothing to unlock it with.", Type("unlock door"));
            Type("wake keeper");
            Assert.Equal(500, Location("key"));
            Assert.Contains("He is already awake", Type("wake him"));
            Assert.Contains("swings open", Type("unlock door"));
            Assert.Contains("already open", Type("open door"));
            Assert.Equal(75, m_game.State.Score);
            Type("s. take cube");
            var shown = Enumerable.Range(0, 4).Select(n => Type("turn cube").Trim()).ToList();
            Assert.Equal("You turn the cube. Its face now shows 3.", shown[2]);
            Assert.Equal("You turn the cube. Its face now shows 0.", shown[3]);
            Type("turn cube. turn cube. turn cube. n. u");
            Assert.Contains("You have won!", Type("touch star"));
            Assert.Equal(800, m_game.State.Score);
            Assert.True(m_display.Ended);
        }

        [Fact]
        public void UpdateRunsAfterEveryMoveThatTookTime()
        {
            m_game.State.NumMoves = 59;
            Assert.DoesNotContain("The sky darkens.", Type("score"));
            Assert.Contains("The sky darkens.", Type("take lamp"));
            m_game.State.NumMoves = 119;
            Assert.Contains("The Star has set", Type("drop lamp"));
            Assert.True(m_display.Ended);
        }

        [Fact]
        public void VoidRoomHasNoTime()
        {
            m_game.State.CurRoomNum = 2;
            Type("touch star");
            Assert.Contains("Yellow:The Void", m_display.Colored);
            Assert.Equal("???", m_game.GetTimeString());
            Assert.Equal("Time makes no difference now.", Type("time lamp").Trim());
            Type("wake");
            Assert.Equal(0, m_game.State.CurRoomNum);
            Assert.Equal("11:02 AM", m_game.GetTimeString());
        }

        private static List<string> Lines(string text)
        {
            return text.Replace("\r", "").TrimEnd('\n').Split('\n').ToList();
        }
    }
}
