/*
 * A form whose constructor only lays out its designer-made controls.
 */
using System.Windows.Forms;

namespace MeshWorkshopGL
{
    public partial class helpfrm : Form
    {
        public helpfrm()
        {
            InitializeComponent();
        }
    }
}
