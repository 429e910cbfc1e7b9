/*
 * Holds the settings of one EnOcean module: an ID string, an index and a module type taken from
 * ActionEnOcean.EnOceanType. SortedProperty fixes the order of the grid rows as ID, index and then
 * type. SRDisplayName supplies the resource key for each row's label.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Comfort
{
    public class EnOceanModule
    {
        private string enoceanID;
        private int index;
        private ActionEnOcean.EnOceanType moduleType;

        [SortedProperty(1)]
        [SRDisplayName("EnoceanID")]
        public string EnoceanID
        {
            get
            {
                return enoceanID;
            }
            set
            {
                enoceanID = value;
            }
        }

        [SortedProperty(2)]
        [SRDisplayName("Index")]
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        [SortedProperty(3)]
        [SRDisplayName("EnOceanType")]
        public ActionEnOcean.EnOceanType ModuleType
        {
            get
            {
                return moduleType;
            }
            set
            {
                moduleType = value;
            }
        }

        public EnOceanModule()
        {
        }
    }
}
