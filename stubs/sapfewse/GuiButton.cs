// Stand-in for SAP GUI Scripting (SAP GUI runs only on Windows): a button; it counts its presses, so that they can be seen.
namespace sapfewse
{
    public class GuiButton : GuiComponent
    {
        public int Presses { get; private set; }

        public void Press()
        {
            Presses++;
        }
    }
}
