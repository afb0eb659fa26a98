/*
 * Holds the mutable state of one game session: current room number and name, score, move count,
 * verbosity, pronoun slots, per-room seen flags, integer puzzle states, and the game objects with
 * their locations. The constructor seeds puzzles and objects from text files in the data
 * directory. Scripts then read and change the state through the accessors. Save and Load
 * round-trip the state through an XML file, and Load swaps in its new collections only after the
 * whole file has parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Skyland5
{
    class GameState
    {
        /// <summary>
        /// Both the seen array built here and the one rebuilt by Load have this length, so room
        /// numbers passed to the seen methods must be 0 to 149.
        /// </summary>
        private const int kNumRooms = 150;
        bool[] m_seen;
        List<GameObject> m_objects;
        /// <summary>
        /// Maps a puzzle name to its integer state; the key set is fixed by Puz.txt or by a loaded
        /// save, and both accessors throw for names outside it.
        /// </summary>
        Dictionary<string, int> m_puzzles;

        public GameState(string dataDir)
        {
            m_seen = new bool[kNumRooms];
            Pronouns = new string[3];

            // state data
            m_puzzles = new Dictionary<string, int>();
            // Each line of Puz.txt is one puzzle name, starting at 0; a repeated name makes
            // Dictionary.Add throw.
            string[] puzzlenames = File.ReadAllLines(dataDir + "Puz.txt");
            foreach (string name in puzzlenames)
                m_puzzles.Add(name, 0);

            // objects
            m_objects = new List<GameObject>();
            string[] lines = File.ReadAllLines(dataDir + "Objects.txt");
            // ObjDesc.txt is read by the same index as Objects.txt, so line i of each file belongs
            // to the same object, and ObjDesc.txt needs at least as many lines.
            string[] descs = File.ReadAllLines(dataDir + "ObjDesc.txt");
            for (int i = 0; i < lines.Length; i++)
            {
                string cur = lines[i];
                // format for object line:
                // <name> <loc> "<fulldesc>@<weight>"
                // no spaces in name.
                GameObject o = new GameObject();
                // Parsing walks the line by index: for lamp 12 "Brass lamp.@ 5 the name is lamp,
                // the text between the first two spaces gives location 12, skipping the space and
                // the quote leaves Brass lamp. up to the @, and skipping the @ and one more
                // character leaves 5 as the weight.
                int space = cur.IndexOf(' ');
                o.Name = cur.Substring(0, space);
                ++space;
                int space2 = cur.IndexOf(' ', space);
                o.Location = int.Parse(cur.Substring(space, space2 - space));
                space2 += 2;
                int atsign = cur.IndexOf('@', space2);
                // A | in the description becomes a line break in the displayed text.
                o.Description = cur.Substring(space2, atsign - space2).Replace("|", "\r\n");
                atsign += 2;
                o.Weight = int.Parse(cur.Substring(atsign));

                // next part is easy, 'heredesc' is on one line in ObjDesc.txt
                string[] descParts = descs[i].Split(new char[] { '@' });
                // Only the second @-separated field is kept, as the text listed when the object
                // lies in the room.
                o.HereDesc = descParts[1];

                m_objects.Add(o);
            }
        }

        public int CurRoomNum
        {
            get;
            set;
        }

        public string CurRoomName
        {
            get;
            set;
        }

        public int Score
        {
            get;
            set;
        }

        public int NumMoves
        {
            get;
            set;
        }

        /// <summary>
        /// Three slots, filled by the !PN script command from words of the player's command; unused
        /// slots are null.
        /// </summary>
        public string[] Pronouns
        {
            get;
            set;
        }

        public bool Verbose
        {
            get;
            set;
        }

        public void SetPuzzleState(string name, int val)
        {
            if (!m_puzzles.ContainsKey(name))
                throw new System.Exception("Unknown puzzle name: " + name);
            m_puzzles[name] = val;
        }

        public int GetPuzzleState(string name)
        {
            if (!m_puzzles.ContainsKey(name))
                throw new System.Exception("Unknown puzzle name: " + name);
            return m_puzzles[name];
        }

        public bool HasSeenRoom(int roomNum)
        {
            // In verbose mode every room reports as unseen, whatever the flags say.
            if (Verbose)
                return false;
            return m_seen[roomNum];
        }

        public void SetRoomSeen(int roomNum)
        {
            m_seen[roomNum] = true;
        }

        public GameObject GetObject(string name)
        {
            // The name match ignores case, and SingleOrDefault throws if two objects share a name
            // that differs only in case.
            GameObject o = m_objects.SingleOrDefault(obj => string.Compare(obj.Name, name, true) == 0);
            if (o != null)
                return o;

            throw new System.Exception("Object " + name + " not found");
        }

        public IEnumerable<GameObject> GetObjectsInRoom()
        {
            // The query is deferred: CurRoomNum and object locations are read each time the result
            // is enumerated, not when this is called.
            return m_objects.Where(o => o.Location == CurRoomNum);
        }

        public IEnumerable<GameObject> GetObjectsInInventory()
        {
            return m_objects.Where(o => o.Location == SkylandGame.kInPlayerInventory);
        }

        public int CurInvWeight
        {
            get
            {
                // Recomputed on every read from the current inventory, so it reflects location
                // changes made just before.
                return GetObjectsInInventory().Sum(o => o.Weight);
            }
        }

        /// <summary>
        /// Save game to the specified file.  Will overwrite any existing file.
        /// </summary>
        /// <param name="fname"></param>
        public void Save(string fname)
        {
            // Creates or truncates fname; the element and attribute names written below are
            // exactly the ones Load reads back.
            XmlTextWriter w = new XmlTextWriter(fname, Encoding.Default);
            w.Indentation = 4;
            w.IndentChar = ' ';
            w.Formatting = Formatting.Indented;
            w.WriteStartDocument();
            w.WriteStartElement("SkylandData");

            w.WriteElementString("CurRoomNum", CurRoomNum.ToString());
            w.WriteElementString("CurRoomName", CurRoomName);
            w.WriteElementString("Score", Score.ToString());
            w.WriteElementString("NumMoves", NumMoves.ToString());
            w.WriteElementString("Verbose", Verbose.ToString());

            w.WriteStartElement("Seen");
            // One Room element is written per index, seen or not, so a saved file always lists 150
            // rooms.
            for (int i = 0; i < m_seen.Length; ++i)
            {
                w.WriteStartElement("Room");
                w.WriteAttributeString("num", i.ToString());
                w.WriteAttributeString("seen", m_seen[i].ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement();

            w.WriteStartElement("Puzzles");
            foreach (string key in m_puzzles.Keys)
            {
                w.WriteStartElement("Puzzle");
                w.WriteAttributeString("name", key);
                w.WriteAttributeString("value", m_puzzles[key].ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement(); // puzzles

            w.WriteStartElement("Objects");
            foreach (GameObject o in m_objects)
            {
                w.WriteStartElement("Object");
                w.WriteAttributeString("name", o.Name);
                w.WriteAttributeString("weight", o.Weight.ToString());
                w.WriteAttributeString("loc", o.Location.ToString());
                w.WriteElementString("Description", o.Description);
                w.WriteElementString("HereDesc", o.HereDesc);
                w.WriteEndElement();
            }
            w.WriteEndElement(); // objects

            w.WriteEndElement(); // skylanddata
            w.Close();
        }

        /// <summary>
        /// Load game from the specified file.  Will throw an exception if save state is corrupt or missing.
        /// </summary>
        /// <param name="fname"></param>
        public void Load(string fname)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(fname);

            // GetNode throws for any missing required element, and int.Parse and bool.Parse throw
            // on malformed text; all of this happens before any field is assigned.
            XmlNode sd = GetNode(doc, "/SkylandData");

            string roomName = GetNode(sd, "CurRoomName").InnerText;
            int roomNum = int.Parse(GetNode(sd, "CurRoomNum").InnerText);
            int score = int.Parse(GetNode(sd, "Score").InnerText);
            int numMoves = int.Parse(GetNode(sd, "NumMoves").InnerText);
            bool verbose = bool.Parse(GetNode(sd, "Verbose").InnerText);

            // Rooms absent from the file stay unseen, and a num outside 0 to 149 throws
            // IndexOutOfRangeException.
            bool[] seen = new bool[kNumRooms];
            XmlNodeList roomlist = sd.SelectNodes("Seen/Room");
            foreach (XmlNode room in roomlist)
            {
                XmlNode idAttr = room.Attributes["num"];
                int num = int.Parse(idAttr.InnerText);
                XmlNode seenAttr = room.Attributes["seen"];
                seen[num] = bool.Parse(seenAttr.InnerText);
            }

            // The loaded puzzles replace the whole dictionary, so a name missing from the save
            // becomes unknown and later lookups of it throw; a repeated name throws here.
            Dictionary<string, int> puzzles = new Dictionary<string, int>();
            XmlNodeList puzzledata = sd.SelectNodes("Puzzles/Puzzle");
            foreach (XmlNode p in puzzledata)
            {
                string key = p.Attributes["name"].InnerText;
                int val = int.Parse(p.Attributes["value"].InnerText);
                puzzles.Add(key, val);
            }

            List<GameObject> objData = new List<GameObject>();
            XmlNodeList objList = sd.SelectNodes("Objects/Object");
            foreach (XmlNode ob in objList)
            {
                GameObject g = new GameObject();
                g.Name = ob.Attributes["name"].InnerText;
                g.Weight = int.Parse(ob.Attributes["weight"].InnerText);
                g.Location = int.Parse(ob.Attributes["loc"].InnerText);
                XmlNode desc = ob.SelectSingleNode("Description");
                g.Description = desc.InnerText;
                XmlNode hditem = ob.SelectSingleNode("HereDesc");
                g.HereDesc = hditem.InnerText;
                objData.Add(g);
            }


            // No change of state until all data loads with no errors.
            CurRoomName = roomName;
            CurRoomNum = roomNum;
            Score = score;
            NumMoves = numMoves;
            Verbose = verbose;
            m_seen = seen;
            m_puzzles = puzzles;
            m_objects = objData;
            // done!
        }

        /// <summary>
        /// Turns a missing node into a corrupt-save exception at once, instead of a null reference
        /// at its first use.
        /// </summary>
        private static XmlNode GetNode(XmlNode parent, string xpath)
        {
            XmlNode ret = parent.SelectSingleNode(xpath);
            if (ret == null)
            {
                throw new System.Exception("Saved game is corrupt.");
            }
            return ret;
        }
    }
}
