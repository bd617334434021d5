/*
 * Declares an empty Windows Forms window class with no members of its own.
 */
using System.Windows.Forms;

namespace FlashTool
{
    public class Form1 : Form
    {
    }
}
