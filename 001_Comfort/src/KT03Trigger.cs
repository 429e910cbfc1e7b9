/*
 * Holds one trigger of a KT03 button panel: a numbered, named entry whose editable settings are a
 * system action and a page to jump to. It also moves the triggers of a whole KT03 to and from that
 * module's byte image. The static Encode and Decode walk kt03.Triggers in order, using four image
 * bytes per trigger from the offset the I/O map gives for "TriggersTable", so the two methods must
 * agree on that layout. The per-item overrides do nothing, return an empty string or throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms.Design;

namespace Comfort
{
    /// <summary>
    /// Triggers defined in a button panel
    /// </summary>
    [Serializable]
    public class KT03Trigger : ConfigListItem
    {
        /// <summary>
        /// Backing field for SystemAction, which carries the XML attribute and the grid's display
        /// names.
        /// </summary>
        private KT03.SystemActionType systemAction;

        [SRDescription("_TriggerNumber"), SRDisplayName("Number"), SRCategory("TriggerProperties"), SortedProperty(1)]
        [XmlAttribute, SRListName("NumberShort")]
        [ReadOnly(true)]
        public override int Number { get { return number; } set { number = value; } }
        /// <summary>
        /// Hidden from both the grid and XML, because TriggerName below exposes the same name
        /// field.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public override string Name { get { return name; } set { name = value; } }
        /// <summary>
        /// Shares the inherited name field with Name and is serialized as the "Name" attribute, so
        /// the name still round-trips through XML while staying read-only in the grid.
        /// </summary>
        [SRCategory("TriggerProperties"), SRDisplayName("TriggerName"), SRDescription("_TriggerName"), SortedProperty(2)]
        [ReadOnly(true), XmlAttribute("Name")]
        public string TriggerName { get { return name; } set { name = value; } }
        [SRCategory("TriggerProperties"), SRDisplayName("SystemActionType"), SRDescription("_SystemActionType"), SortedProperty(3)]
        [XmlAttribute, SRPropertyValueDisplayedAs(new string[] { "None", "BacklightOff", "BacklightOn", "IRReceiverOff", "IRReceiverOn", "SpeakerOff", "SpeakerOn", "ScreenOff", "ScreenOn", "AlarmHistory" })]
        public KT03.SystemActionType SystemAction { get { return systemAction; } set { systemAction = value; } }
        /// <summary>
        /// Page name picked from a list in the grid, starting as "None"; Encode turns it into a
        /// page number through kt03.GetPageJumpNumber.
        /// </summary>
        private string pageJump = "None";
        [SRCategory("TriggerProperties"), SRDisplayName("JumpToPage"), SRDescription("_JumpToPage"), SortedProperty(4)]
        [PropertyFeel("list")]
        [XmlAttribute]
        public string PageJump
        {
            get { return pageJump; }
            set { pageJump = value; }
        }

        public KT03Trigger()
            : base()
        {
        }

        /// <summary>
        /// Sets the inherited number, name and parent fields directly, with the configuration
        /// becoming the parent.
        /// </summary>
        public KT03Trigger(int number, string name, Configuration configuration)
        {
            this.number = number;
            this.name = name;
            parent = configuration;
        }

        public override string ToCCL()
        {
            // Triggers produce no CCL text of their own, so this override always throws.
            throw new Exception("Invalid call");
        }

        /// <summary>
        /// Left empty because the static Encode below writes the table for all triggers of a KT03
        /// in one pass.
        /// </summary>
        public override void Encode()
        {
        }

        /// <summary>
        /// Writes every trigger of kt03 into its image as a four-byte record: page number low byte,
        /// page number high byte, system action, then one byte that is skipped. It also records the
        /// whole table's span in rangeList.
        /// </summary>
        public static void Encode(KT03 kt03, List<IoMapRange> rangeList)
        {
            ModulesIoMap modulesIoMap = kt03.Parent.modulesIoMap;
            int base_ = modulesIoMap.GetValue(typeof(KT03), "TriggersTable");
            // The range covers all records; for example, three triggers reserve 12 bytes from
            // base_.
            rangeList.Add(new IoMapRange(base_, 4 * kt03.Triggers.Count));
            for (int i = 0; i < kt03.Triggers.Count; ++i)
            {
                KT03Trigger trigger = kt03.Triggers[i];
                ushort pageJump = kt03.GetPageJumpNumber(trigger.PageJump);
                // The page number is stored low byte first: page 258 (0x0102) becomes 0x02, then
                // 0x01.
                kt03.Image[base_++] = (byte)(pageJump & 0xff);
                kt03.Image[base_++] = (byte)((pageJump >> 8) & 0xff);
                // None is stored as 0xFF; any other action is stored as its enum value minus one,
                // so a value of 3 becomes byte 2, and Decode adds the one back.
                byte systemAction = (byte)0xff;
                if (trigger.SystemAction != KT03.SystemActionType.None)
                    systemAction = (byte)(trigger.SystemAction - 1);
                kt03.Image[base_++] = systemAction;
                // The fourth byte of each record is not written here, but it is still counted in
                // the range and stepped over.
                ++base_;
            }
        }

        public override void Decode()
        {
        }

        /// <summary>
        /// Reads the same four-byte records in the same order Encode writes them, filling the
        /// existing trigger objects rather than creating new ones.
        /// </summary>
        public static void Decode(KT03 kt03)
        {
            ModulesIoMap modulesIoMap = kt03.Parent.modulesIoMap;
            int base_ = modulesIoMap.GetValue(typeof(KT03), "TriggersTable");
            for (int i = 0; i < kt03.Triggers.Count; ++i)
            {
                KT03Trigger trigger = kt03.Triggers[i];
                // Cleared first, so a missing or out-of-range page leaves PageJump empty instead
                // of keeping the old name.
                trigger.PageJump = "";
                int value = kt03.Image[base_++] + (kt03.Image[base_++] << 8);
                // A value of 255, or one not below Pages.Count, means no page; otherwise it
                // indexes kt03.Pages by position, and that page's name is stored.
                if (value != 255 && value < kt03.Pages.Count)
                    trigger.PageJump = kt03.Pages[value].Name;
                byte systemAction = kt03.Image[base_++];
                trigger.SystemAction = KT03.SystemActionType.None;
                // 0xFF decodes to None; any other byte b becomes the enum value b + 1, reversing
                // Encode.
                if (systemAction != 0xff)
                    trigger.SystemAction = (KT03.SystemActionType)(systemAction + 1);
                // Skips the fourth byte of the record so the next trigger starts on its own
                // four-byte boundary.
                ++base_;
            }
        }

        public override void GetIoMapRange(List<IoMapRange> rangeList)
        {
            throw new Exception("This should not be called");   // KT03 handles GetIoMapRange
        }

        public override string GetIoData(string name)
        {
            return "";      // Not supporting 'name'
        }
    }
}
