/*
 * Runs a text adventure whose rooms and general verbs are driven by scripts loaded from a data
 * folder. Start loads one script per room plus the GenParse and Update scripts, builds GameState
 * and Parser, and prints the opening look; it must run before any command, since it creates the
 * state and parser. Each typed line goes to ProcessUserCommand, where Parser turns it into a queue
 * of word lists with pronouns filled in. Each list is tried as a zero-time command, then by the
 * current room's script, then by GenParse. A handled command goes through FinishMove, which counts
 * a move, runs Update and redraws the room. WordLists names the first unknown word when nothing
 * handles a command.
 */
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Drawing;
using System;
using System.Collections.Generic;

namespace Skyland5
{
    class SkylandGame
    {
        #region "Globals"
        #region "Constants"
        public const int kInPlayerInventory = 500;
        /// <summary>
        /// Room number where "time" answers "Time makes no difference now." and GetTimeString
        /// returns "???".
        /// </summary>
        private const int kRoomVoid = 148;
        #endregion
        #region "Data Members"
        /// <summary>
        /// Always ends with a backslash, because Parser appends "Dups.txt" directly to it.
        /// </summary>
        private string m_dataDir;
        private GameState m_state;
        /// <summary>
        /// Indexed by room number (m_state.CurRoomNum); an entry is null where that room's Script
        /// constructor threw.
        /// </summary>
        private List<Script> m_scripts;
        private Script m_genParser;
        /// <summary>
        /// Run by FinishMove after every command that took a move; its two out values mean time
        /// passed and game over.
        /// </summary>
        private Script m_updateParser;
        private IOutputDisplay m_display;
        private Parser m_parser;
        #endregion
        #region "Public Members"
        /// <summary>
        /// Only stores the display and data path; nothing is read from disk until Start.
        /// </summary>
        public SkylandGame(IOutputDisplay disp, string exePath)
        {
            m_display = disp;
            m_dataDir = Path.Combine(exePath, "Data");
            if (!m_dataDir.EndsWith("\\"))
            {
                m_dataDir += "\\";
            }
        }

        public IOutputDisplay Display
        {
            get
            {
                return m_display;
            }
        }

        public GameState State
        {
            get
            {
                return m_state;
            }
        }

        public string DataDir
        {
            get
            {
                return m_dataDir;
            }
        }
        #endregion
        #endregion





        #region "Private Methods"
        /// <summary>
        /// Scripts load first, then GameState and Parser read from the data folder, and then the
        /// starting room's script runs with a null command before the banner.
        /// </summary>
        public void Start()
        {
            LoadScripts();

            m_state = new GameState(m_dataDir);
            m_parser = new Parser(m_dataDir);
            bool changedRoom, fatal;
            m_scripts[m_state.CurRoomNum].Process(null, out changedRoom, out fatal);

            m_display.WriteLine("");
            m_display.WriteLine("Skyland's Star", System.Drawing.Color.White);
            m_display.WriteLine("Version 5.0", System.Drawing.Color.White);
            m_display.WriteLine("Written by Alex Doe and Sam Roe", System.Drawing.Color.White);
            m_display.WriteLine("Original Concept by Chris Poe", System.Drawing.Color.White);
            m_display.WriteLine("Copyright © 1989-2011 by Example Games Studio", System.Drawing.Color.White);
            m_display.WriteLine("");

            // The opening look goes through the normal command path and may count a move, so
            // NumMoves is reset to 0 afterwards, which makes the clock read 11:00 AM.
            ProcessUserCommand("l");
            m_display.WriteLine("");
            // Marking the start room as seen makes a later return to it show FinishMove's short
            // form instead of the full look.
            m_state.SetRoomSeen(m_state.CurRoomNum);
            m_state.NumMoves = 0;
        }

        /// <summary>
        /// This is called after a game has been restored, which is done asyncroniously. So it's time to redraw stuff.
        /// </summary>
        public void OnRestoredGame()
        {
            // Only the room's look runs here, so the redraw takes no move and the Update script
            // doesn't run.
            bool changedRoom, fatal;
            m_scripts[m_state.CurRoomNum].Process(new List<string> { "l" }, out changedRoom, out fatal);
        }

        private void LoadScripts()
        {
            m_scripts = new List<Script>();
            // Entries 0 to 160 are built, so list positions match room numbers; a failed room gets
            // null to keep later rooms at their own index.
            for (int i = 0; i < 161; ++i)
            {
                try
                {
                    m_scripts.Add(new Script(i, this));
                }
                catch
                {
                    m_scripts.Add(null);
                }
            }
            // Unlike room scripts, a failure building these two is not caught.
            m_genParser = new Script("GenParse", this);
            m_updateParser = new Script("Update", this);
        }

        /// <summary>
        /// Failed or unknown commands print a message and never reach FinishMove, so they take no
        /// move.
        /// </summary>
        public void ProcessUserCommand(string line)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                m_display.WriteLine("You forgot to type something.");
                return;
            }

            var queuedCommands = m_parser.ParseEnteredString(line, m_state.Pronouns);

            // The parse above already used the old pronouns, so only values set on the state after
            // this point carry over to the next line.
            m_state.Pronouns = new string[3];

            while (queuedCommands.Count > 0)
            {
                List<string> cmd = queuedCommands.Dequeue();
                // Returning here also drops every remaining queued command from the same line.
                if (cmd.Contains("<NONE>"))
                {
                    // One of the pronouns was unknown. Stop processing the command.
                    m_display.WriteLine("I do not see who or what you are referring to.");
                    return;
                }
                // The first handler to return true wins, so a room script sees a command before
                // GenParse and can take over the same words in that room.
                bool ok = ProcessZeroTimeCommand(cmd);
                if (!ok)
                {
                    bool changedRoom, fatal;
                    ok = m_scripts[this.m_state.CurRoomNum].Process(cmd, out changedRoom, out fatal);
                    if (!ok)
                    {
                        ok = m_genParser.Process(cmd, out changedRoom, out fatal);
                        if (!ok)
                        {
                            string invalidWord = WordLists.FindInvalidWord(cmd);
                            if (invalidWord == null)
                            {
                                m_display.WriteLine("I don't understand that.");
                            }
                            else
                            {
                                m_display.WriteLine("I don't know the word \"" + invalidWord + "\".");
                            }
                        }
                    }
                    if (ok)
                    {
                        // A game over, from the command or from the move it finishes, drops the
                        // rest of the queued steps.
                        if (fatal || FinishMove(cmd, changedRoom))
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if the game exits.
        /// </summary>
        private bool FinishMove(List<string> cmd, bool bChangedRoom)
        {
            // The count rises before Update runs, so Update sees the new move number.
            m_state.NumMoves++;
            bool timePassed, isGameOver;
            m_updateParser.Process(cmd, out timePassed, out isGameOver);
            if (!isGameOver)
            {
                // A redraw happens only when the command changed room or Update reports that time
                // passed, and never after a game over.
                if (bChangedRoom || timePassed)
                {
                    // If we changed rooms, or if time passed, we should redraw the room.
                    if (!m_state.HasSeenRoom(m_state.CurRoomNum))
                    {
                        // On the first visit the room's script prints the full look for "l"; its
                        // game-over result overwrites isGameOver and so becomes this method's
                        // return value.
                        m_state.SetRoomSeen(m_state.CurRoomNum);
                        m_display.WriteLine("");
                        List<string> cmdreal = new List<string>();
                        cmdreal.Add("l");
                        m_scripts[m_state.CurRoomNum].Process(cmdreal, out bChangedRoom, out isGameOver);
                    }
                    else
                    {
                        // On later visits the short form prints the room name in yellow, then each
                        // object's HereDesc on one line separated by two spaces, ending that line
                        // only if any object was printed.
                        m_display.WriteLine("");
                        m_display.WriteLine(m_state.CurRoomName, Color.Yellow);
                        var objsHere = m_state.GetObjectsInRoom();
                        foreach (var item in objsHere)
                        {
                            m_display.Write(item.HereDesc + "  ");
                        }
                        if (objsHere.Any())
                        {
                            m_display.WriteLine("");
                        }
                    }
                }
            }
            return isGameOver;
        }

        private bool ProcessZeroTimeCommand(List<string> cmd)
        {
            // Returns true whenever cmd[0] is one of these verbs, even when it only prints a
            // refusal, so the caller does not pass the command on to the scripts; null or empty
            // input returns false.
            bool didSomething = true;
            if (cmd == null || cmd.Count == 0)
            {
                return false;
            }

            switch (cmd[0])
            {
                case "inventory":
                case "i":
                    if (cmd.Count > 1)
                    {
                        YouCant("take inventory of", cmd[1]);
                        break;
                    }
                    // This branch prints only the header; the listing is left to GenParse with the
                    // same command, and its out values are dropped, so taking inventory costs no
                    // move.
                    if (!m_state.GetObjectsInInventory().Any())
                    {
                        m_display.WriteLine("You aren't carrying anything.");
                        break;
                    }
                    m_display.WriteLine("You are carrying:");
                    bool unused;
                    m_genParser.Process(cmd, out unused, out unused);
                    break;
                case "score":
                    if (cmd.Count > 1)
                    {
                        YouCant("score", cmd[1]);
                        break;
                    }
                    PrintScore();
                    break;
                case "time":
                    // The void check comes before the argument check, so in room 148 even "time x"
                    // gets the void message.
                    if (m_state.CurRoomNum == kRoomVoid)
                    {
                        m_display.WriteLine("Time makes no difference now.");
                        break;
                    }
                    if (cmd.Count > 1)
                    {
                        YouCant("time", cmd[1]);
                        break;
                    }
                    string s = String.Format("It is currently {0}.", GetTimeString());
                    m_display.WriteLine(s);
                    break;
                // Runs up to three full moves, each running Update through FinishMove, and stops
                // early when one ends the game; it returns true, so the caller adds no fourth
                // move.
                case "wait":
                    if (cmd.Count > 1)
                    {
                        YouCant("wait", cmd[1]);
                        break;
                    }
                    m_display.WriteLine("Time goes by...");
                    if (FinishMove(cmd, false)) break;
                    m_display.WriteLine("");
                    m_display.WriteLine("Time goes by...");
                    if (FinishMove(cmd, false)) break;
                    m_display.WriteLine("");
                    m_display.WriteLine("Time goes by...");
                    FinishMove(cmd, false);
                    break;
                case "verbose":
                    if (cmd.Count > 1)
                    {
                        YouCant("verbose", cmd[1]);
                        break;
                    }
                    m_state.Verbose = true;
                    m_display.WriteLine("Verbose mode: On");
                    break;
                case "unverbose":
                    if (cmd.Count > 1)
                    {
                        YouCant("unverbose", cmd[1]);
                        break;
                    }
                    m_state.Verbose = false;
                    m_display.WriteLine("Verbose mode: Off");
                    break;
                default:
                    didSomething = false;
                    break;
            }
            return didSomething;
        }

        private void YouCant(string verb, string noun)
        {
            // Uses "an" when the noun starts with a lowercase vowel: YouCant("score", "apple")
            // prints "You can't score an apple."; noun[0] needs a non-empty word, and the parser's
            // split never yields one that is empty.
            string s = String.Format("You can't {0} a{1} {2}.", verb, "aeiou".IndexOf(noun[0]) != -1 ? "n" : "" , noun);
            m_display.WriteLine(s);
        }

        private void PrintScore()
        {
            string rank = GetScoreRank();
            // Moves are shown as minutes: 135 moves print as 2 hours and 15 minutes.
            string s = String.Format("You have earned {0} points out of a possible 800 in {1} hours and {2} minutes.",
                m_state.Score, m_state.NumMoves / 60, m_state.NumMoves % 60);
            m_display.WriteLine(s);
            s = String.Format("This gives you the rank of {0}.", rank);
            m_display.WriteLine(s);
        }

        /// <summary>
        /// Each bound is inclusive: 250 is Amateur and 251 is Intermediate; only 800 or more gives
        /// Master.
        /// </summary>
        public string GetScoreRank()
        {
            string rank;
            if (m_state.Score <= 100)
            {
                rank = "Beginner";
            }
            else if (m_state.Score <= 250)
            {
                rank = "Amateur";
            }
            else if (m_state.Score <= 400)
            {
                rank = "Intermediate";
            }
            else if (m_state.Score <= 600)
            {
                rank = "Skilled";
            }
            else if (m_state.Score <= 799)
            {
                rank = "Expert";
            }
            else
            {
                rank = "Master";
            }
            return rank;
        }

        /// <summary>
        /// Each move is one minute from 11:00 AM: 59 moves gives 11:59 AM, 60 gives 12:00 PM, and
        /// 125 gives 125/60 - 1 = 1, so 1:05 PM.
        /// </summary>
        public string GetTimeString()
        {
            if (m_state.CurRoomNum == kRoomVoid)
            {
                return "???";
            }
            int min = m_state.NumMoves % 60;
            int hour;
            if (m_state.NumMoves < 60)
            {
                hour = 11;
            }
            else if (m_state.NumMoves < 120)
            {
                hour = 12;
            }
            else
            {
                hour = m_state.NumMoves / 60 - 1;
            }
            // "AM" applies only below 60 moves; every later time is PM.
            return String.Format("{0}:{1:00} {2}", hour, min, m_state.NumMoves < 60 ? "AM" : "PM");
        }
        #endregion
    }

    class Parser
    {
        /// <summary>
        /// Maps each synonym to its canonical word; filled once from Dups.txt.
        /// </summary>
        private Dictionary<string, string> m_dupMap = new Dictionary<string, string>();

        public Parser(string dataDir)
        {
            string[] dupLines = File.ReadAllLines(dataDir + "Dups.txt");
            string curWord = "";
            // A line containing "*" sets the canonical word (the line with the asterisks removed),
            // and each plain line after it maps to that word; Add throws if the same synonym line
            // appears twice.
            foreach (var line in dupLines)
            {
                if (line.Contains("*"))
                {
                    curWord = line.Replace("*", "");
                }
                else
                {
                    m_dupMap.Add(line, curWord);
                }
            }
        }

        public Queue<List<string>> ParseEnteredString(string line, string[] pronouns)
        {
            // Periods become command breaks and commas become "and"; the loop then collapses runs
            // of spaces until the length stops changing, so "get lamp.  go north" becomes "get
            // lamp then go north".
            line = line.ToLower();
            line = line.Replace(".", " then ");
            line = line.Replace(",", " and ");
            int lenBefore;
            do
            {
                lenBefore = line.Length;
                line = line.Replace("  ", " ");
            } while (line.Length != lenBefore);
            // Synonyms are replaced as plain substrings across the whole line, in the dictionary's
            // key order.
            foreach (var key in m_dupMap.Keys)
            {
                if (line.Contains(key))
                {
                    line = line.Replace(key, m_dupMap[key]);
                }
            }

            List<string> words = new List<string>();
            string[] splitWords = line.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
            // Only input of more than three words has "and" expanded: "take lamp and rope" becomes
            // take, lamp, then, take, rope, which gives the commands [take, lamp] and [take,
            // rope]; with three or fewer words "and" stays a plain word.
            if (splitWords.Length > 3)
            {
                string verb = splitWords[0];
                words.Add(verb);
                for (int i = 1; i < splitWords.Length; i++)
                {
                    if (splitWords[i] == "and")
                    {
                        // A run of "and" words yields just one split.
                        if (splitWords[i - 1] != "and")
                        {
                            words.Add("then");
                            words.Add(verb);
                        }
                    }
                    else
                    {
                        words.Add(splitWords[i]);
                        // The word right after "then" becomes the verb repeated for later "and"s,
                        // so "drop box then get lamp and key" repeats "get", not "drop".
                        if (splitWords[i - 1] == "then")
                        {
                            // It's the new verb.
                            verb = splitWords[i];
                        }
                    }
                }
            }
            else
            {
                words = splitWords.ToList();
            }

            // Separate the commands into queued commands.
            var commands = new Queue<List<string>>();
            var curCommand = new List<string>();
            foreach (var word in words)
            {
                if (word == "then")
                {
                    // Empty pieces are skipped, so a leading or doubled "then" never queues an
                    // empty command.
                    if (curCommand.Any())
                    {
                        commands.Enqueue(curCommand);
                        curCommand = new List<string>();
                    }
                }
                else if (word == "it")
                {
                    // Slot 0 fills "it", slot 1 "him" and slot 2 "her"; an empty slot puts
                    // "<NONE>" in the command, and ProcessUserCommand then rejects the whole line.
                    if (String.IsNullOrEmpty(pronouns[0]))
                    {
                        curCommand.Add("<NONE>");
                    }
                    else
                    {
                        curCommand.Add(pronouns[0]);
                    }
                }
                else if (word == "him")
                {
                    if (String.IsNullOrEmpty(pronouns[1]))
                    {
                        curCommand.Add("<NONE>");
                    }
                    else
                    {
                        curCommand.Add(pronouns[1]);
                    }
                }
                else if (word == "her")
                {
                    if (String.IsNullOrEmpty(pronouns[2]))
                    {
                        curCommand.Add("<NONE>");
                    }
                    else
                    {
                        curCommand.Add(pronouns[2]);
                    }
                }
                else if (word == "the")
                {
                    // ignore "the"
                }
                else
                {
                    curCommand.Add(word);
                }
            }

            if (curCommand.Any())
            {
                commands.Enqueue(curCommand);
            }
            return commands;
        }
    }

    /// <summary>
    /// Looks words up by exact, case-sensitive match in two lists read from the Data folder beside
    /// the executable, not from SkylandGame's data path; the lists load on first use.
    /// </summary>
    static class WordLists
    {
        private static string[] m_nouns;
        private static string[] m_verbs;
        static WordLists()
        {
            var path = Path.GetDirectoryName(Application.ExecutablePath);
            m_nouns = File.ReadAllLines(Path.Combine(path, @"Data\Words.txt"));
            m_verbs = File.ReadAllLines(Path.Combine(path, @"Data\Verbs.txt"));
        }

        public static bool IsNoun(string word)
        {
            return m_nouns.Contains(word);
        }

        public static bool IsVerb(string word)
        {
            return m_verbs.Contains(word);
        }

        public static bool IsValid(string word)
        {
            return IsVerb(word) || IsNoun(word);
        }

        /// <summary>
        /// Returns the first word found in neither list, or null when every word is known or the
        /// sequence is empty.
        /// </summary>
        public static string FindInvalidWord(IEnumerable<string> words)
        {
            foreach (var word in words)
            {
                if (!IsValid(word))
                {
                    return word;
                }
            }
            return null;
        }
    }
}
