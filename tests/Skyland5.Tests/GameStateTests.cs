using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Skyland5.Tests
{
    public class GameStateTests : IDisposable
    {
        private string m_file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(m_file);
        }

        private static SkylandGame NewGame(TestDisplay display)
        {
            var game = new SkylandGame(display, Path.GetDirectoryName(Application.ExecutablePath));
            game.Start();
            return game;
        }

        [Fact]
        public void SaveThenRestoreIntoFreshGame()
        {
            var played = NewGame(new TestDisplay());
            foreach (string line in new[] { "take lamp", "n", "wake keeper", "unlock door", "drop lamp", "verbose" })
            {
                played.ProcessUserCommand(line);
            }
            played.State.Save(m_file);

            var display = new TestDisplay();
            var restored = NewGame(display);
            restored.State.Load(m_file);
            restored.OnRestoredGame();
            Assert.Contains("Yellow:Observatory Hall", display.Colored);
            Assert.Equal(1, restored.State.CurRoomNum);
            Assert.Equal(75, restored.State.Score);
            Assert.Equal(5, restored.State.NumMoves);
            Assert.True(restored.State.Verbose);
            Assert.Equal(1, restored.State.GetPuzzleState("door"));
            Assert.Equal(1, restored.State.GetObject("lamp").Location);
            Assert.Equal(500, restored.State.GetObject("key").Location);
        }

        [Fact]
        public void CorruptOrMissingSaveThrowsAndKeepsState()
        {
            var game = NewGame(new TestDisplay());
            game.ProcessUserCommand("take lamp");
            File.WriteAllText(m_file, "<SkylandData><CurRoomNum>2</CurRoomNum><Score>5</Score></SkylandData>");
            Assert.Throws<Exception>(() => game.State.Load(m_file));
            File.WriteAllText(m_file, "not a saved game");
            Assert.ThrowsAny<Exception>(() => game.State.Load(m_file));
            Assert.ThrowsAny<Exception>(() => game.State.Load(m_file + ".missing"));
            Assert.Equal(0, game.State.CurRoomNum);
            Assert.Equal(1, game.State.NumMoves);
            Assert.Equal(500, game.State.GetObject("lamp").Location);
        }
    }
}
