/*
 * Interprets one line-oriented script file from the data directory against the player's parsed
 * command words and the shared game state. Process walks the trimmed lines top to bottom and
 * dispatches on their first character. Blank and = lines are skipped and < marks a jump target
 * that > jumps forward to. ? lines gate the following block on the command words, ^ lines gate it
 * on state comparisons, and ! lines run commands that print, move objects, or change puzzles,
 * score or room. A run stops at !RTS, !ROOM or !DIE, or at the end of the file, and Process
 * reports which one through its return value and out flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Skyland5
{
    class Script
    {
        /// <summary>
        /// Outcome of one ! command, telling Process whether to go on to the next line or stop, and
        /// why.
        /// </summary>
        enum CommandResult
        {
            ContinueScript,
            DoneScript,
            ChangeRoom,
            EndGame,
        }

        /// <summary>
        /// Used only in error messages; it is -1 for scripts loaded by name.
        /// </summary>
        private int m_fileNum;
        private string[] m_lines;
        private SkylandGame m_game;
        /// <summary>
        /// Shared by every Script instance; rand comparisons draw from it.
        /// </summary>
        private static Random m_random = new Random();

        public Script(string name, SkylandGame game)
        {
            m_fileNum = -1;
            m_game = game;
            Load(name);
        }

        public Script(int fileNum, SkylandGame game)
        {
            m_fileNum = fileNum;
            m_game = game;
            Load(fileNum.ToString());
        }

        private void Load(string name)
        {
            // DataDir is prepended without adding a separator, so it must already end with one;
            // file number 12 loads 12.txt.
            string path = m_game.DataDir + string.Format("{0}.txt", name);
            if (!File.Exists(path))
                throw new System.Exception("Missing file " + path);
            string[] all = File.ReadAllLines(path);
            // Trim all lines
            m_lines = new string[all.Length];
            // Trimming lets indented lines still be recognised by their first character in
            // Process.
            for (int i = 0; i < all.Length; ++i)
                m_lines[i] = all[i].Trim();
        }

        /// <summary>
        /// Returns true when the script stops at !RTS, !ROOM or !DIE, with bChangedRoom set for
        /// !ROOM and bDied for !DIE, and false when it runs off the end; with a null or empty cmd
        /// no ? block matches.
        /// </summary>
        public bool Process(List<string> cmd, out bool bChangedRoom, out bool bDied)
        {
            bChangedRoom = false;
            bDied = false;
            int curLine = 0;
            while (curLine < m_lines.Length)
            {
                string cur = m_lines[curLine];
                if (string.IsNullOrEmpty(cur))
                {
                    // blank line, ignore
                    ++curLine;
                    continue;
                }
                
                if (cur[0] == '=')
                {
                    // just a comment, ignore
                    ++curLine;
                    continue;
                }

                if (cur[0] == '<')
                {
                    // destination of a goto, ignored when encountered
                    ++curLine;
                    continue;
                }
                // A > line jumps forward: >12 searches for a line equal to <12, ignoring case,
                // starting from the > line itself, and resumes just after it; a target above the
                // jump is never found, and a missing target throws.
                if (cur[0] == '>')
                {
                    // goto label
                    string target = cur.Substring(1);
                    string find = "<" + target;
                    // search for the matching <NNNN line, then move past it
                    while (String.Compare(m_lines[curLine], find, true) != 0)
                    {
                        ++curLine;
                        if (curLine == m_lines.Length)
                            throw new System.Exception("Goto target '" + find + " not found");
                    }
                    ++curLine; // move past the <NNNN line
                    continue;
                }
                if (cur[0] == '!')
                {
                    // a command
                    CommandResult res = ProcessCommand(cur, cmd);
                    // ContinueScript moves on to the next line; each other result ends this run of
                    // the script.
                    if (res == CommandResult.DoneScript)
                    {
                        return true;
                    }
                    if (res == CommandResult.ChangeRoom)
                    {
                        bChangedRoom = true;
                        return true;
                    }
                    if (res == CommandResult.EndGame)
                    {
                        // Death marks the display as ended before Process reports back.
                        m_game.Display.SetGameEnded();
                        bDied = true;
                        return true;
                    }
                    else
                    {
                        ++curLine;
                    }
                    continue;
                }
                
                // A ? line opens a block that runs only when the command fits: for the words take
                // lamp, cw1 must accept take, cw2 must accept lamp, and the line must not mention
                // cw3.
                if (cur[0] == '?')
                {
                    // Handle new command
                    bool bDoCmd = true;
                    if (cmd == null || cmd.Count == 0)
                    {
                        // No command, cannot possibly have a match
                        bDoCmd = false;
                    }
                    else
                    {
                        // Look for all cw's
                        for (int i = 0; i < cmd.Count; ++i)
                        {
                            // does it match the corresponding cw if any?
                            bool bMatch = MatchWords(cur, i + 1, cmd[i]);
                            if (!bMatch)
                            {
                                // not matched
                                bDoCmd = false;
                                break;
                            }
                        }
                        // Fail if it has a secondary command but no matching entry
                        string tr = string.Format("cw{0}", cmd.Count + 1);
                        // A pattern naming more words than were typed fails here: for a one-word
                        // command the check looks for cw2 and rejects any line that has it.
                        if (cur.Contains(tr))
                            bDoCmd = false;
                    }
                    // move past ?
                    ++curLine;
                    // After a failed match, execution resumes at the next ? line and skips
                    // everything in between; if there is none, the loop ends.
                    if (!bDoCmd)
                    {
                        // skip to another ?
                        while (curLine < m_lines.Length && !m_lines[curLine].StartsWith("?"))
                            ++curLine;
                    }
                    continue;
                }
                
                // The conditions on a ^ line are tested: on success the lines after it run, and on
                // failure execution jumps to the next ^ line. A chain of ^ lines therefore picks
                // the first that holds, and a failure with no later ^ line throws.
                if (cur[0] == '^')
                {
                    // Check conditions
                    // move past ^
                    ++curLine;
                    bool bLastMatch = EvaluateComparisons(cur);
                    // if fail, skip to another ^
                    if (!bLastMatch)
                    {
                        while (curLine < m_lines.Length && !m_lines[curLine].StartsWith("^"))
                            ++curLine;
                        if (curLine == m_lines.Length)
                            throw new System.Exception("Error! No ^default");
                    }
                    continue;
                }
            }
            // Reached when the lines run out with no stopping command.
            return false;
        }

        private CommandResult ProcessCommand(string scriptLine, IEnumerable<string> cmd)
        {
            // Splitting on spaces and = turns !SETPUZ door=3 into !SETPUZ, door and 3; the
            // handlers below index into this array.
            string[] args = scriptLine.Split(new char[] { ' ', '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (scriptLine.StartsWith("!PRINT"))
            {
                // The text lies between the first and last @, so it may itself contain @; |
                // becomes a line break and _ becomes a space.
                int start = scriptLine.IndexOf('@');
                if (start == -1)
                    throw new System.Exception("Missing start @ on !PRINT line in file #" + m_fileNum);
                int end = scriptLine.LastIndexOf('@');
                if (end <= start)
                    throw new System.Exception("Missing end @ on !PRINT line in file #" + m_fileNum);
                start += 1;
                string print = scriptLine.Substring(start, end - start).Replace("|", "\r\n").Replace("_", " ");
                // {CUBE} is replaced by the current value of the cubeval puzzle, which must exist
                // in the puzzle table.
                if (print.Contains("{CUBE}"))
                {
                    print = print.Replace("{CUBE}", m_game.State.GetPuzzleState("cubeval").ToString());
                }
                m_game.Display.Write(print);
                // Text that does not end in a line break gets a trailing space, plus a second one
                // after a full stop, so consecutive !PRINT lines run on as one paragraph with two
                // spaces between sentences.
                if (!print.EndsWith("\r\n"))
                {
                    m_game.Display.Write(" ");
                    if (print.EndsWith("."))
                        m_game.Display.Write(" ");
                }

                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!DISPLAY"))
            {
                // load the whole file and print it
                string path = m_game.DataDir + string.Format("{0}.txt", args[1]);
                string[] lines = File.ReadAllLines(path);
                foreach (string l in lines)
                    m_game.Display.WriteLine(l);
                return CommandResult.ContinueScript;
            }
            // Only the stored room name changes here, using the same first-to-last @ delimiting as
            // !PRINT; !RD: is what prints it.
            if (scriptLine.StartsWith("!RN"))
            {
                // RNXXXXXXXXXXXXXXXX@ where X is a room name. Set to current room name
                int start = scriptLine.IndexOf('@');
                if (start == -1)
                    throw new System.Exception("Missing start @ on !RN line in file #" + m_fileNum);
                int end = scriptLine.LastIndexOf('@');
                if (end <= start)
                    throw new System.Exception("Missing end @ on !RN line in file #" + m_fileNum);
                start += 1;
                string name = scriptLine.Substring(start, end - start);
                m_game.State.CurRoomName = name;
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!ROOM"))
            {
                // change room
                int i = int.Parse(args[1]);
                // Only the room number is set; returning ChangeRoom stops the script and sets
                // bChangedRoom in Process.
                m_game.State.CurRoomNum = i;
                return CommandResult.ChangeRoom;
            }
            if (scriptLine.StartsWith("!MORE"))
            {
                // UI not implemented, do nothing.
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!SETPUZ"))
            {
                // !SETPUZ ABCD=# ABCD is puzzlename, # is value
                string name = args[1];
                // Overwrites the puzzle value; the name must already exist or SetPuzzleState
                // throws.
                int val = int.Parse(args[2]);
                m_game.State.SetPuzzleState(name, val);
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!RTS"))
            {
                // return to caller
                return CommandResult.DoneScript;
            }
            if (scriptLine.StartsWith("!OBJS"))
            {
                // list objects in room
                var objInRoom = m_game.State.GetObjectsInRoom();
                // Each object's here-text is followed by two spaces, and a line break ends the
                // list only if something was listed.
                foreach (GameObject o in objInRoom)
                {
                    m_game.Display.Write(o.HereDesc + "  ");
                }
                if (objInRoom.Any())
                    m_game.Display.WriteLine("");

                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!RD:"))
            {
                // we need to print the room name, like a room-entry
                m_game.Display.WriteLine(m_game.State.CurRoomName, Color.Yellow);
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!SETOBJ"))
            {
                // !SETOBJ OBJX=Y OBJX is object name, Y is a number (or 'room')
                GameObject obj = m_game.State.GetObject(args[1]);
                // The value room puts the object in the current room; any other value must parse
                // as a number and becomes its location directly.
                if (args[2] == "room")
                    obj.Location = m_game.State.CurRoomNum;
                else
                    obj.Location = int.Parse(args[2]);
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!PUZ"))
            {
                // !PUZ-name
                // note that - and +name actually map directly to this same !PUN command
                int i = int.Parse(args[0].Substring(4));
                m_game.State.SetPuzzleState(args[1], m_game.State.GetPuzzleState(args[1]) + i);
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!SCORE"))
            {
                // !SCORE25 adds 25; the total is capped at 800 but not floored, so a negative
                // amount can lower it freely.
                int i = int.Parse(args[0].Substring(6));
                m_game.State.Score += i;
                if (m_game.State.Score > 800)
                    m_game.State.Score = 800;
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!DIE"))
            {
                return CommandResult.EndGame;
            }
            if (scriptLine.StartsWith("!PN"))
            {
                // POST VERB REMOVAL
                // !PN[1,3,2] format
                // populates the names backwards from what the system expects
                int[] ord = new int[3];
                // Each number n picks the nth command word: with the words get lamp, !PN 2,0,1
                // gives lamp, null, get. A 0, or a number past the last word, gives null, and
                // slots with no number stay 0 and so become null.
                string[] nums = args[1].Split(new char[] { ',' });
                for (int i = 0; i < nums.Length; ++i)
                    ord[i] = int.Parse(nums[i]);

                string[] pn = new string[3];
                for (int i = 0; i < ord.Length; ++i)
                {
                    if (ord[i] == 0)
                        pn[i] = null; // fill empties with null
                    else
                        pn[i] = cmd.ElementAtOrDefault(ord[i] - 1);
                }
                m_game.State.Pronouns = pn;
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!CDESC"))
            {
                // change description
                int start = scriptLine.IndexOf('@');
                if (start == -1)
                    throw new System.Exception("Missing start @ on !CDESC line in file #" + m_fileNum);
                int end = scriptLine.LastIndexOf('@');
                if (end <= start)
                    throw new System.Exception("Missing end @ on !CDESC line in file #" + m_fileNum);
                start += 1;
                GameObject o = m_game.State.GetObject(args[1]);
                // Uses the same @ delimiting and | and _ substitution as !PRINT, with the object
                // named by args[1].
                o.Description = scriptLine.Substring(start, end - start).Replace("|", "\r\n").Replace("_", " ");
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!CHERE"))
            {
                // change HereDesc (the desc shown in the room when it is there)
                int start = scriptLine.IndexOf('@');
                if (start == -1)
                    throw new System.Exception("Missing start @ on !CHERE line in file #" + m_fileNum);
                int end = scriptLine.LastIndexOf('@');
                if (end <= start)
                    throw new System.Exception("Missing end @ on !CHERE line in file #" + m_fileNum);
                start += 1;
                GameObject o = m_game.State.GetObject(args[1]);
                o.HereDesc = scriptLine.Substring(start, end - start).Replace("|", "\r\n").Replace("_", " ");
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!EX"))
            {
                // display desc for object
                GameObject o = m_game.State.GetObject(args[1]);
                if (o.Description.Contains("{CUBE}"))
                {
                    // Descriptions get the same {CUBE} substitution as printed text.
                    m_game.Display.WriteLine(o.Description.Replace("{CUBE}", m_game.State.GetPuzzleState("cubeval").ToString()));
                }
                else
                    m_game.Display.WriteLine(o.Description);
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!TAKE"))
            {
                // Takes the form !TAKE P name: P or p asks for a confirmation message and any
                // other flag takes silently, while failure messages print either way.
                TakeObject(args[2], args[1] == "P" || args[1] == "p");
                return CommandResult.ContinueScript;
            }
            if (scriptLine.StartsWith("!DROP"))
            {
                // Only the first character of args[1] is passed on as the destination.
                DropObject(args[2], args[1][0]);
                return CommandResult.ContinueScript;
            }

            // Any ! line not matched by one of the prefixes above ends up here and throws.
            throw new System.Exception("Unknown command: " + scriptLine);
        }

        /// <summary>
        /// Finds cw followed by the word number in the pattern line and reads the first
        /// double-quoted list after it. VERBS or NOUNS in the list defers to WordLists; otherwise
        /// the word must equal one of the space-separated entries exactly, with case mattering.
        /// </summary>
        private static bool MatchWords(string scriptLine, int cwNum, string cmdWord)
        {
            string find = string.Format("cw{0}", cwNum);
            int idx = scriptLine.IndexOf(find);
            if (idx != -1) // cw# present?
            {
                // The easy part - get the list of matching words
                int start = scriptLine.IndexOf('"', idx);
                if (start == -1)
                    throw new System.Exception("Missing start quote on line: " + scriptLine);
                start++;
                int end = scriptLine.IndexOf('"', start);
                if (end == -1)
                    throw new System.Exception("Missing end quote on line: " + scriptLine);
                string wordlist = scriptLine.Substring(start, end - start);
                // Handle wildcards
                if (wordlist.Contains("VERBS"))
                {
                    return WordLists.IsVerb(cmdWord);
                }
                if (wordlist.Contains("NOUNS"))
                {
                    return WordLists.IsNoun(cmdWord);
                }
                // Nothing else?
                // Now we have an area to search. Only space separation matters.
                var split = wordlist.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return split.Contains(cmdWord);
            }
            // Every ? pattern must name cw1, while a missing higher cw only means the typed
            // command is longer than the pattern.
            if (cwNum == 1)
            {
                // Trying to match cw1 and the line has no cw1. This is an error.
                throw new System.Exception("Error! No CW1!");
            }
            // if not found, then no match (always match cw1)
            return false;
        }

        private bool EvaluateComparisons(string scriptLine)
        {
            // Generally we just want an OR between all comparisons, we just need to manually
            // support the ignore functionality of default as well as random.
            // Split at carets
            string[] caretSplit = scriptLine.Split(new char[] { '^' },
                StringSplitOptions.RemoveEmptyEntries);
            // Each caret-separated part is one condition over the lowercased text: all parts must
            // hold, except that a default part reached before any failure makes the whole line
            // succeed.
            foreach (string pc in caretSplit)
            {
                string[] args = pc.ToLower().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // check for literal 'default'
                if (args[0].StartsWith("default"))
                {
                    // treat as a match always (do not use this)
                    return true;
                }
                bool bThisMatch = ProcessComparison(args);
                // if we "Fail", then skip to the next ^/, stop
                if (!bThisMatch)
                {
                    return false;
                }
            }

            // It matched all comparisons
            return true;
        }

        private bool ProcessComparison(string[] args)
        {
            /*
             * Valid args to appear here:
             * RAND
             * PUZ(name)
             * OBJ(name)
             * ROOM(number)
             * MOVES(number)
             */
            if (args[0].StartsWith("rand"))
            {
                // With percent 30, Next() % 100 yields 0 to 99 and the test succeeds for 0 to 29,
                // that is 30 of 100 outcomes; 0 never succeeds and 100 always does.
                int percent = int.Parse(args[1]);
                // We consider the arg to be a percentage of "yes" so we need
                // to take values that match, not values that fail.
                return percent > m_random.Next() % 100;
            }
            if (args[0].StartsWith("ypuz"))
            {
                // the format is ypuzxx=5 for =, ypuzxx<5 for <, ypuzxxx>5 for >
                int op = args[1].IndexOfAny(new char[] { '=', '<', '>' });
                string puzname = args[1].Substring(0, op);
                int val = int.Parse(args[1].Substring(op + 1));
                int puzval = m_game.State.GetPuzzleState(puzname);

                if (args[1][op] == '=')
                    return puzval == val;
                if (args[1][op] == '<')
                    return puzval < val;
                return puzval > val;
            }
            // npuz is the exact negation of ypuz: = becomes !=, < becomes >= and > becomes <=.
            if (args[0].StartsWith("npuz"))
            {
                // the format is ypuzxx=5 for =, ypuzxx<5 for <, ypuzxxx>5 for >
                int op = args[1].IndexOfAny(new char[] { '=', '<', '>' });
                string puzname = args[1].Substring(0, op);
                int val = int.Parse(args[1].Substring(op + 1));
                int puzval = m_game.State.GetPuzzleState(puzname);

                if (args[1][op] == '=')
                    return puzval != val;
                if (args[1][op] == '<')
                    return puzval >= val;
                return puzval <= val;
            }
            if (args[0].StartsWith("yobj"))
            {
                // For yobj, lamp=char tests for the inventory, lamp=room tests for the current
                // room, and a number tests for that location; GetObject throws for an unknown
                // name.
                int op = args[1].IndexOf('=');
                string objname = args[1].Substring(0, op);
                GameObject obj = m_game.State.GetObject(objname);
                op++;
                string val = args[1].Substring(op);

                if (val == "char")
                    return obj.Location == SkylandGame.kInPlayerInventory;

                if (val == "room")
                    return obj.Location == m_game.State.CurRoomNum;

                return obj.Location == int.Parse(val);
            }
            // nobj negates each yobj case.
            if (args[0].StartsWith("nobj"))
            {
                int op = args[1].IndexOf('=');
                string objname = args[1].Substring(0, op);
                GameObject obj = m_game.State.GetObject(objname);
                op++;
                string val = args[1].Substring(op);

                if (val == "char")
                    return obj.Location != SkylandGame.kInPlayerInventory;

                if (val == "room")
                    return obj.Location != m_game.State.CurRoomNum;

                return obj.Location != int.Parse(val);
            }
            if (args[0].StartsWith("yroom"))
            {
                // Room and move tests take the number from the first word itself, as in yroom=12,
                // not from a separate word.
                int op = args[0].IndexOf('=');
                int num = int.Parse(args[0].Substring(op + 1));
                return m_game.State.CurRoomNum == num;
            }
            if (args[0].StartsWith("nroom"))
            {
                int op = args[0].IndexOf('=');
                int num = int.Parse(args[0].Substring(op + 1));
                return m_game.State.CurRoomNum != num;
            }
            if (args[0].StartsWith("ymoves"))
            {
                int op = args[0].IndexOf('=');
                int num = int.Parse(args[0].Substring(op + 1));
                return m_game.State.NumMoves == num;
            }
            if (args[0].StartsWith("nmoves"))
            {
                int op = args[0].IndexOf('=');
                int num = int.Parse(args[0].Substring(op + 1));
                return m_game.State.NumMoves != num;
            }
            throw new System.Exception("Unknown ^ comparison: " + args[0]);
        }
        /// <summary>
        /// Moves the named object, or all takeable objects in the current room, into the inventory,
        /// subject to the carry limit.
        /// </summary>
        private void TakeObject(string name, bool bPrint)
        {
            if (String.Compare("all", name, true) == 0)
            {
                // take all
                IEnumerable<GameObject> found = m_game.State.GetObjectsInRoom().Where(o => o.CanTake);
                if (!found.Any())
                {
                    m_game.Display.WriteLine("There isn't anything here to take!");
                    return;
                }
                // Objects are taken in list order until the first that would exceed
                // kMaxCarryWeight; those already taken stay taken, and the partial message prints
                // even when bPrint is false.
                foreach (GameObject o in found)
                {
                    if (o.Weight + m_game.State.CurInvWeight > GameObject.kMaxCarryWeight)
                    {
                        m_game.Display.WriteLine("You couldn't take it all, so you took as much as possible.");
                        return;
                    }
                    o.Location = SkylandGame.kInPlayerInventory;
                }
                if (bPrint)
                    m_game.Display.WriteLine("Everything taken.");
            }
            else
            {
                // just one item
                GameObject o = m_game.State.GetObject(name);
                // The checks run in order (already held, not in this room, too heavy), and each
                // one prints its message and leaves the object where it was.
                if (o.Location == SkylandGame.kInPlayerInventory)
                {
                    m_game.Display.WriteLine("You already have it.");
                    return;
                }
                if (o.Location != m_game.State.CurRoomNum)
                {    // not here
                    m_game.Display.WriteLine("I don't see it here.");
                    return;
                }
                if (m_game.State.CurInvWeight + o.Weight > GameObject.kMaxCarryWeight)
                {
                    m_game.Display.WriteLine("You are carrying too much already.");
                    return;
                }

                // Ok, go ahead and take it
                o.Location = SkylandGame.kInPlayerInventory;
                if (bPrint)
                    m_game.Display.WriteLine("Taken.");
            }
        }
        /// <summary>
        /// Destination R moves objects into the current room and D moves them to location 0;
        /// lowercase r and d do the same silently, since only the uppercase letters print
        /// confirmation, and any other letter leaves the objects in the inventory.
        /// </summary>
        private void DropObject(string name, char dest)
        {
            if (String.Compare("all", name, true) == 0)
            {
                // drop all
                IEnumerable<GameObject> found = m_game.State.GetObjectsInInventory();
                // The query is deferred, but Any runs before any location changes, so it sees the
                // inventory as it was at the start.
                if (!found.Any())
                {
                    m_game.Display.WriteLine("You have nothing to drop!");
                    return;
                }
                foreach (GameObject o in found)
                {
                    if (dest == 'R' || dest == 'r')
                        o.Location = m_game.State.CurRoomNum;
                    else if (dest == 'D' || dest == 'd')
                        o.Location = 0;
                }
                if (dest == 'R' || dest == 'D')
                    m_game.Display.WriteLine("Everything dropped.");
            }
            else
            {
                // just one item
                GameObject o = m_game.State.GetObject(name);
                if (o.Location != SkylandGame.kInPlayerInventory)
                {
                    m_game.Display.WriteLine("You don't have it in your possession.");
                    return;
                }
                if (dest == 'R' || dest == 'r')
                    o.Location = m_game.State.CurRoomNum;
                else if (dest == 'D' || dest == 'd')
                    o.Location = 0;

                if (dest == 'R' || dest == 'D')
                    m_game.Display.WriteLine("Dropped.");
            }
        }
    }
}
