/*
 * Holds the answering settings (four ring counts, a record time and eight per-user mailbox
 * numbers) and moves them between these fields and the parent configuration's byte image. Encode
 * writes each value as one byte at offsets looked up by name in the parent's IoMap. Decode reads
 * the bytes back in the same order, and GetIoMapRange reports the same spans (four bytes, one
 * byte, eight bytes), so all three must change together. The mailbox block is handled only when
 * the IoMap defines "mailboxphone", both in those methods and in GetIoData. ToCCL emits the ring
 * counts and record time as text lines and leaves the mailboxes out.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;


namespace Comfort
{
	/// <summary>
	/// Used to configure the Answering functions
	/// </summary>
	[Serializable]
	public class Answering : ConfigItem
	{
		#region Private data

		/// <summary>
		/// The four ring counts sit in the image as four consecutive bytes in this same order (off,
		/// away, night, day), starting at the "home_ringcnt" address.
		/// </summary>
		private int offRingCount;
		private int awayRingCount;
		private int nightRingCount;
		private int dayRingCount;
		private int recordTime;
		/// <summary>
		/// Mailbox numbers run 0 to 8 in the grid; Decode clamps any stored byte above 8 down to 8.
		/// </summary>
		private int user1Mailbox;
		private int user2Mailbox;
		private int user3Mailbox;
		private int user4Mailbox;
		private int user5Mailbox;
		private int user6Mailbox;
		private int user7Mailbox;
		private int user8Mailbox;

		#endregion Private data

		#region Public Properties

		/// <summary>
		/// The 0 to 60 limit comes from the grid validator; the setter does no check of its own,
		/// and Encode keeps only the low byte of whatever is stored.
		/// </summary>
		[XmlAttribute] [SortedProperty(1)] [SRDisplayName("OffRingCount")] [SRDescription("_OffRingCount")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 60)] [PropertyFeel("editupdown")] [SRCategory("AnsweringProperties")]
		public int OffRingCount
		{
			get { return offRingCount; }
			set { offRingCount = value; }
		}

		[XmlAttribute] [SortedProperty(2)] [SRDisplayName("AwayRingCount")] [SRDescription("_AwayRingCount")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 60)] [PropertyFeel("editupdown")] [SRCategory("AnsweringProperties")]
		public int AwayRingCount
		{
			get { return awayRingCount; }
			set { awayRingCount = value; }
		}


		[XmlAttribute] [SortedProperty(3)] [SRDisplayName("NightRingCount")] [SRDescription("_NightRingCount")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 60)] [PropertyFeel("editupdown")] [SRCategory("AnsweringProperties")]
		public int NightRingCount
		{
			get { return nightRingCount; }
			set { nightRingCount = value; }
		}


		[XmlAttribute] [SortedProperty(4)] [SRDisplayName("DayRingCount")] [SRDescription("_DayRingCount")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 60)] [PropertyFeel("editupdown")] [SRCategory("AnsweringProperties")]
		public int DayRingCount
		{
			get { return dayRingCount; }
			set { dayRingCount = value; }
		}


		/// <summary>
		/// Record time is limited to 2 to 255 in the grid, which keeps it within the single byte
		/// Encode writes for it.
		/// </summary>
		[XmlAttribute] [SortedProperty(5)] [SRDisplayName("RecordTime")] [SRDescription("_RecordTime")] [PropertyValidator(typeof(PropertyValidatorMinMax), 2 , 255)] [PropertyFeel("editupdown")] [SRCategory("AnsweringProperties")]
		public int RecordTime
		{
			get { return recordTime; }
			set { recordTime = value; }
		}


		/// <summary>
		/// The mailbox properties carry no SortedProperty and are grouped under their own grid
		/// category, apart from the ring counts.
		/// </summary>
		[XmlAttribute]	[SRDisplayName("User1Mailbox")] [SRDescription("_UserMailbox")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)] [PropertyFeel("editupdown")] [SRCategory("MailboxPhoneAssignments")]
		public int User1Mailbox
		{
			get { return user1Mailbox; }
			set { user1Mailbox = value; }
		}


		[XmlAttribute]	[SRDisplayName("User2Mailbox")] [SRDescription("_UserMailbox")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)] [PropertyFeel("editupdown")] [SRCategory("MailboxPhoneAssignments")]
		public int User2Mailbox
		{
			get { return user2Mailbox; }
			set { user2Mailbox = value; }
		}

		[XmlAttribute]	[SRDisplayName("User3Mailbox")] [SRDescription("_UserMailbox")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)] [PropertyFeel("editupdown")] [SRCategory("MailboxPhoneAssignments")]
		public int User3Mailbox
		{
			get { return user3Mailbox; }
			set { user3Mailbox = value; }
		}


		[XmlAttribute]	[SRDisplayName("User4Mailbox")] [SRDescription("_UserMailbox")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)] [PropertyFeel("editupdown")] [SRCategory("MailboxPhoneAssignments")]
		public int User4Mailbox
		{
			get { return user4Mailbox; }
			set { user4Mailbox = value; }
		}

		[XmlAttribute]	[SRDisplayName("User5Mailbox")] [SRDescription("_UserMailbox")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)] [PropertyFeel("editupdown")] [SRCategory("MailboxPhoneAssignments")]
		public int User5Mailbox
		{
			get { return user5Mailbox; }
			set { user5Mailbox = value; }
		}

		[XmlAttribute]	[SRDisplayName("User6Mailbox")] [SRDescription("_UserMailbox")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)] [PropertyFeel("editupdown")] [SRCategory("MailboxPhoneAssignments")]
		public int User6Mailbox
		{
			get { return user6Mailbox; }
			set { user6Mailbox = value; }
		}


		[XmlAttribute]	[SRDisplayName("User7Mailbox")] [SRDescription("_UserMailbox")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)] [PropertyFeel("editupdown")] [SRCategory("MailboxPhoneAssignments")]
		public int User7Mailbox
		{
			get { return user7Mailbox; }
			set { user7Mailbox = value; }
		}

		[XmlAttribute]	[SRDisplayName("User8Mailbox")] [SRDescription("_UserMailbox")] [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 8)] [PropertyFeel("editupdown")] [SRCategory("MailboxPhoneAssignments")]
		public int User8Mailbox
		{
			get { return user8Mailbox; }
			set { user8Mailbox = value; }
		}

		#endregion Public Properties

		/// <summary>
		/// Leaves parent unset, while Encode, Decode, GetIoMapRange and GetIoData all read
		/// parent.IoMap and parent.Image.
		/// </summary>
		public Answering()
		{
		}

		/// <summary>
		/// The configuration passed here supplies the IoMap addresses and the Image bytes used by
		/// every encoding method below.
		/// </summary>
		public Answering(Configuration parent) : base(parent)
		{
		}


		/// <summary>
		/// Returns the localized heading text looked up under the "Answering" key.
		/// </summary>
		public static string GetHeading()		//used in resx and property grid
		{
			return SR.GetString("Answering");
		}


		/// <summary>
		/// Converts to ccl equivalent
		/// </summary>
		public override string ToCCL()
		{
			StringBuilder sb = new StringBuilder();

			// The off ring count goes out under the key HomeRingCount, and the lines are ordered
			// home, night, away, day, unlike the image order; offRingCount 4 gives
			// "HomeRingCount=4".
			sb.AppendLine(string.Format("HomeRingCount={0}", offRingCount));
			sb.AppendLine(string.Format("NightRingCount={0}", nightRingCount));
			sb.AppendLine(string.Format("AwayRingCount={0}", awayRingCount));
			sb.AppendLine(string.Format("DayRingCount={0}", dayRingCount));
			sb.AppendLine(string.Format("RecTime={0}", recordTime));

			return sb.ToString();
		}

		/// <summary>
		/// Encodes to the Config image
		/// </summary>
		public override void Encode()
		{
			// Base address of the ring-count block; the three following bytes hold away, night and
			// day. If "home_ringcnt" maps to 100, bytes 100 to 103 are written.
			int offset = parent.IoMap.GetValue("home_ringcnt");
			// The cast to byte keeps only the low eight bits of the int.
			parent.Image[offset++] = (byte)offRingCount;
			parent.Image[offset++] = (byte)awayRingCount;
			parent.Image[offset++] = (byte)nightRingCount;
			parent.Image[offset] = (byte)dayRingCount;

			// The record time has its own address and is not assumed to follow the ring counts.
			offset = parent.IoMap.GetValue("rectime");
			parent.Image[offset] = (byte)recordTime;

			//the mailbox assignments may not be defined for all products
			if (parent.IoMap.Defined("mailboxphone"))
			{
				// Eight consecutive bytes, one for each user, starting at the "mailboxphone"
				// address.
				offset = parent.IoMap.GetValue("mailboxphone");
				parent.Image[offset++] = (byte)user1Mailbox;
				parent.Image[offset++] = (byte)user2Mailbox;
				parent.Image[offset++] = (byte)user3Mailbox;
				parent.Image[offset++] = (byte)user4Mailbox;
				parent.Image[offset++] = (byte)user5Mailbox;
				parent.Image[offset++] = (byte)user6Mailbox;
				parent.Image[offset++] = (byte)user7Mailbox;
				parent.Image[offset++] = (byte)user8Mailbox;
			}
		}

		/// <summary>
		/// Decodes from the image
		/// </summary>
		public override void Decode()
		{
			int offset = parent.IoMap.GetValue("home_ringcnt");
			
			// Each byte is read as 0 to 255 into an int field, with offsets stepping in the same
			// order Encode used.
			offRingCount = parent.Image[offset++];
			awayRingCount = parent.Image[offset++];
			nightRingCount = parent.Image[offset++];
			dayRingCount = parent.Image[offset];

			offset = parent.IoMap.GetValue("rectime");
			recordTime = parent.Image[offset];

			//the mailbox assignments may not be defined for all products
			if (parent.IoMap.Defined("mailboxphone"))
			{
				offset = parent.IoMap.GetValue("mailboxphone");
				// Math.Min clamps out-of-range stored values to 8, the grid maximum; a stored 12
				// is read back as 8.
				user1Mailbox = Math.Min((byte)8, parent.Image[offset++]);
				user2Mailbox = Math.Min((byte)8, parent.Image[offset++]);
				user3Mailbox = Math.Min((byte)8, parent.Image[offset++]);
				user4Mailbox = Math.Min((byte)8, parent.Image[offset++]);
				user5Mailbox = Math.Min((byte)8, parent.Image[offset++]);
				user6Mailbox = Math.Min((byte)8, parent.Image[offset++]);
				user7Mailbox = Math.Min((byte)8, parent.Image[offset++]);
				user8Mailbox = Math.Min((byte)8, parent.Image[offset]);
			}
		}



		/// <summary>
		/// Adds the IoMap ranges that define where this object is located in the configuration image
		/// </summary>
		public override void GetIoMapRange(List <IoMapRange> rangeList)
		{
			// These spans must match what Encode writes: four ring-count bytes, one record-time
			// byte and, when defined, eight mailbox bytes.
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("home_ringcnt"), 4));
			rangeList.Add(new IoMapRange(parent.IoMap.GetValue("rectime"), 1));

			//the mailbox assignments may not be defined for all products
			if (parent.IoMap.Defined("mailboxphone"))
				rangeList.Add(new IoMapRange(parent.IoMap.GetValue("mailboxphone"), 8));
		}


		/// <summary>
		/// Returns "(address) = value" for a property name, or "" for a name not handled here.
		/// </summary>
		public override string GetIoData(string name)
		{
			// Address of the off ring count; away, night and day are at +1, +2 and +3.
			int ringCountAddress = parent.IoMap.GetValue("home_ringcnt");

			//may not all be defined in all products
			int mailboxphone;
			// When the block is not defined, mailboxphone stays 0 and the user cases below skip
			// their return because they test for a value above 0.
			if (parent.IoMap.Defined("mailboxphone"))
				mailboxphone = parent.IoMap.GetValue("mailboxphone");
			else
				mailboxphone = 0;

			switch(name)
			{
				case "OffRingCount": return String.Format("({0}) = {1}", ringCountAddress, offRingCount);
				case "AwayRingCount": return String.Format("({0}) = {1}", ringCountAddress + 1, awayRingCount);
				case "NightRingCount": return String.Format("({0}) = {1}", ringCountAddress + 2, nightRingCount);
				case "DayRingCount": return String.Format("({0}) = {1}", ringCountAddress + 3, dayRingCount);
				// The record-time address is looked up only when that property is asked for.
				case "RecordTime":
					int rectime = parent.IoMap.GetValue("rectime");
					return String.Format("({0}) = {1}", rectime, recordTime);
				// Each user N is at mailboxphone + N - 1, so with mailboxphone 200, "User3Mailbox"
				// gives "(202) = " followed by its value.
				case "User1Mailbox": if (mailboxphone > 0) return String.Format("({0}) = {1}", mailboxphone, user1Mailbox); break;
				case "User2Mailbox": if (mailboxphone > 0) return String.Format("({0}) = {1}", mailboxphone + 1, user2Mailbox); break;
				case "User3Mailbox": if (mailboxphone > 0) return String.Format("({0}) = {1}", mailboxphone + 2, user3Mailbox); break;
				case "User4Mailbox": if (mailboxphone > 0) return String.Format("({0}) = {1}", mailboxphone + 3, user4Mailbox); break;
				case "User5Mailbox": if (mailboxphone > 0) return String.Format("({0}) = {1}", mailboxphone + 4, user5Mailbox); break;
				case "User6Mailbox": if (mailboxphone > 0) return String.Format("({0}) = {1}", mailboxphone + 5, user6Mailbox); break;
				case "User7Mailbox": if (mailboxphone > 0) return String.Format("({0}) = {1}", mailboxphone + 6, user7Mailbox); break;
				case "User8Mailbox": if (mailboxphone > 0) return String.Format("({0}) = {1}", mailboxphone + 7, user8Mailbox); break;
			}
			// Unknown names, and mailbox names when the block is not defined, fall through to the
			// empty string.
			return "";
		}


	}
}
