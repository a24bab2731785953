using RenlaTo.Commands.SAP.Properties;
using RenlaTo.Core.Interfaces;
using SapROTWr;
using sapfewse;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RenlaTo.Commands.SAP.Library
{
    public static class SAPHelper
    {
        /// <summary>
        /// The element recorder beside a command's Element ID field: a click takes the element that has the
        /// focus in the running SAP GUI and writes its ID, as a string expression, into the field.
        /// </summary>
        public static Control SAPRecorderControl(IfrmCommandEditor editor, ICommandControls commandControls, ISAPCommand command)
        {
            var recorder = new Button { Name = "SAPRecorder", Image = Resources.various_capture, Size = new Size(24, 24) };
            recorder.Click += (sender, e) =>
            {
                // SAP GUI stands in the running object table as "SAPGUI"; its scripting engine holds the active
                // session.
                object sapGuiAuto = new CSapROTWrapper().GetROTEntry("SAPGUI");
                var application = (GuiApplication)sapGuiAuto.GetType().InvokeMember("GetScriptingEngine", BindingFlags.InvokeMethod, null, sapGuiAuto, null);
                string elementID = "\"" + application.ActiveSession.ActiveWindow.GuiFocus.Id + "\"";
                command.v_ElementID = elementID;
                editor.InputControls.Find(nameof(command.v_ElementID), true)[0].Text = elementID;
            };
            return recorder;
        }
    }
}
