// Stand-in for Stimulsoft's StiComponentsCollection (Stimulsoft.Report.Components): the components of a container.
// The stand-in reads no report template, so a component that the code asks for by name is made (as a text) on first use.
using System.Collections.Generic;

namespace Stimulsoft.Report.Components
{
    public class StiComponentsCollection : List<StiComponent>
    {
        public StiComponent this[string name]
        {
            get
            {
                StiComponent component = Find(c => c.Name == name);
                if (component == null)
                {
                    component = new StiText { Name = name };
                    Add(component);
                }
                return component;
            }
        }
    }
}
