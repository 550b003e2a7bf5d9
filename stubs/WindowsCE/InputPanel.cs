// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows Mobile soft keyboard: on the
// desktop the real keyboard is used, so it only keeps its state.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}
