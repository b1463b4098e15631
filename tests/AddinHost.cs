using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;

namespace TextToolkit.Tests
{
    /// <summary>
    /// The add-in joined to the in-memory Excel as the example host joins it (one workbook), and the steps
    /// that the add-in's own code takes once the licence check has passed.
    /// </summary>
    public class AddinHost : IDisposable
    {
        public readonly ApplicationClass App = new ApplicationClass();
        public readonly AddinModule Module = new AddinModule();
        public readonly Worksheet Sheet;

        public AddinHost()
        {
            ADXExcelHost.Connect(Module, App);
            Sheet = (Worksheet)App.Workbooks.Add().ActiveSheet;
        }

        public void Dispose()
        {
            ADXExcelHost.Shutdown(Module);
        }

        /// <summary>
        /// Writes the values down from the cell, and selects them.
        /// </summary>
        public Range Fill(string cell, params object[] values)
        {
            Range first = Sheet.Range[cell];
            for (int i = 0; i < values.Length; i++)
                first.Offset[i, 0].Value = values[i];
            Range range = first.Resize[values.Length, 1];
            range.Select();
            return range;
        }

        /// <summary>
        /// The column of values from the cell down.
        /// </summary>
        public object[] Column(string cell, int count)
        {
            Range first = Sheet.Range[cell];
            return Enumerable.Range(0, count).Select(i => first.Offset[i, 0].Value).ToArray();
        }

        /// <summary>
        /// What a ribbon button does after checkActivate (AddinManager.startForm): the pane opens on the action.
        /// </summary>
        public DataManagerControl OpenPane(ProcessAction action)
        {
            AddinManager manager = AddinManager.Getinstance();
            manager.inRibbon = action;
            manager.enableTaskPane = true;
            XlTaskPanesManager.ShowTaskPane(manager.TaskPaneItem, true);
            DataManagerPane pane = (DataManagerPane)manager.TaskPaneItem.TaskPaneInstance;
            return pane.Controls.OfType<DataManagerControl>().Single();
        }

        /// <summary>
        /// Calls the handlers wired to the control's Click event (the licence check keeps the button disabled),
        /// answering the message boxes they show; returns the boxes' texts.
        /// </summary>
        public static List<string> Click(Control control, DialogResult answer = DialogResult.OK)
        {
            EventHandlerList events = (EventHandlerList)typeof(Component)
                .GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control, null);
            FieldInfo key = typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static)
                ?? typeof(Control).GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static);
            Delegate handlers = events[key.GetValue(null)];
            using (ModalWindows boxes = new ModalWindows(answer))
            {
                handlers.DynamicInvoke(control, EventArgs.Empty);
                return boxes.Texts;
            }
        }

        /// <summary>
        /// A private field of the panel (its designer's controls).
        /// </summary>
        public static T Field<T>(object panel, string name)
        {
            return (T)panel.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(panel);
        }
    }
}
