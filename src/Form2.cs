/*
 * An empty window: only its designer layout, 284 by 261 client pixels, with no controls.
 */
using System.Windows.Forms;

namespace lansalor
{
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }
    }
}
