using System;
using System.Collections.Generic;
using System.Linq;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using Xunit;

namespace TextToolkit.Tests
{
    public class RibbonJobTests : IDisposable
    {
        private readonly AddinHost host = new AddinHost();

        public void Dispose()
        {
            host.Dispose();
        }

        private static IEnumerable<string> ids(ADXRibbonComponent parent)
        {
            return parent.Controls.SelectMany(c => new[] { c.Id }.Concat(ids(c)));
        }

        [Fact]
        public void Dump()
        {
            ADXRibbonTab tab = host.Module.GetContainer().Components.OfType<ADXRibbonTab>().Single();
            Console.WriteLine("TAB " + tab.Id + ": " + string.Join(" | ", ids(tab)));
            IModule manager = AddinManager.Getinstance();
            foreach (string id in new[] { "TabIxnenexData_GroupText_Box1", "TabIxnenexData_GroupText_Box2", "TabIxnenexTools_GroupCalculate_Box2" })
            {
                ADXRibbonBox box = new ADXRibbonBox(host.Module.GetContainer()) { Id = id };
                manager.GetRibbonBox(box);
                Console.WriteLine("BOX " + id + ": " + string.Join(" | ", ids(box)));
            }
        }
    }
}
