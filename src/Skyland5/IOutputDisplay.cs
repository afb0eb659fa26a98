/*
 * Declares the output surface the game writes plain text, colored lines and its game-end signal
 * to.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Skyland5
{
    interface IOutputDisplay
    {
        void Write(string text);

        void WriteLine(string text);

        void WriteLine(string text, Color c);

        void SetGameEnded();
    }
}
