using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using ReportPrinting;

namespace Comfort
{
	/// <summary>
	/// Configuration item base class
	/// </summary>
	[Serializable()]
	abstract public class ConfigItem : FilterablePropertyBase
	{
		[NonSerialized] protected Configuration parent;
		[NonSerialized] protected bool showFull = true;
		protected bool panelData = true;
		protected bool mayBeReferenced = false;

		/// <summary>
		/// Parent object (Configuration)
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public Configuration Parent
		{
			get {return parent;}
			set {parent = value;}
		}
		
		/// <summary>
		/// Type of Comfort border (Comfort1, Comfort1a)
		/// </summary>
		[BrowsableAttribute(false), XmlIgnore] 
		public int DspType
		{
			get {return parent.DspType;}
		}

		/// <summary>
		/// True if a user can view menu item details
		/// </summary>
		[BrowsableAttribute(false), XmlIgnore] 
		public bool ShowFull
		{
			get {return showFull;}
			set {showFull = value;}
		}
		
		/// <summary>
		/// True if items can be edited in comfort panels
		/// </summary>
		[BrowsableAttribute(false), XmlIgnore]
		public bool PanelData
		{
			get {return panelData;}
		}

		/// <summary>
		/// True if items can be located in comfort panels
		/// </summary>
		[BrowsableAttribute(false), XmlIgnore] 
		public virtual bool ShowLocations
		{
			get {return panelData;}
		}

		/// <summary>
		/// True if another item might refer to this item
		/// </summary>
		[BrowsableAttribute(false), XmlIgnore] 
		public bool MayBeReferenced
		{
			get {return mayBeReferenced;}
			set {mayBeReferenced = value;}
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public ConfigItem()
		{
		}

		/// <summary>
		/// Constructor for configuration
		/// </summary>
		/// <param name="parent"></param>
		public ConfigItem(Configuration parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Encode item for download
		/// </summary>
		abstract public void Encode();

		/// <summary>
		/// Decode item for upload
		/// </summary>
		abstract public void Decode();

		/// <summary>
		/// Write out all attributes
		/// </summary>
		abstract public string ToCCL();

		/// <summary>
		/// Adds the io map ranges used by the item
		/// </summary>
		/// <param name="rangeList">list receiving the ranges</param>
		abstract public void GetIoMapRange(List<IoMapRange> rangeList);

		/// <summary>
		/// Returns the io data of the item
		/// </summary>
		/// <param name="name">name of data</param>
		abstract public string GetIoData(string name);

		/// <summary>
		/// Prints item configuration for report
		/// </summary>
		/// <param name="item">User, Menu, Output or Input</param>
		/// <param name="reportMaker">Object that controls reporting</param>
		/// <param name="columns">Number of columns</param>
		/// <param name="pageBreak">True if adding a page break before report</param>
		/// <param name="orientation">Orientation of page for report</param>
		public static void Print(ConfigItem item, BuildReport reportMaker, int columns, bool pageBreak, PageOrientation orientation = PageOrientation.Portrait)
		{
			Assembly assembly;
			Type configurationType;
			FieldInfo fieldInfo;
			DataView dataView;
			ComfortPropertyGrid propertyGrid;
			MethodInfo method;
			string heading;

			// Look for template for selected page
			if (reportMaker.Document.SelectedPrintRange == System.Drawing.Printing.PrintRange.CurrentPage)
			{
				// Printing only the current page: the report is produced only when a field of
				// Configuration is named after the current page and has this item's type, so other
				// item types print nothing for that page.
				assembly = Assembly.GetAssembly(typeof(Configuration));
				configurationType = assembly.GetType("Comfort.Configuration");
				fieldInfo = configurationType.GetField(reportMaker.Document.CurrentPageName);
				// The type test compares short type names only, so two types with the same name in
				// different namespaces would both match.
				if (fieldInfo == null || fieldInfo.FieldType.Name != item.GetType().Name) return;
			}
			
			if (pageBreak)
				reportMaker.Builder.AddPageBreak(orientation);
			else
				reportMaker.Builder.AddText("\n\n");

			// Items that are themselves collections are tabled row by row, while a single item is
			// tabled through a property grid as name and value pairs.
			if (item is System.Collections.IEnumerable)
				dataView = ConfigListItem.GetDataView((System.Collections.IEnumerable)item);
			else
			{
				propertyGrid = new ComfortPropertyGrid();
				propertyGrid.SelectedObject = item;
				dataView = propertyGrid.GetDataView();
			}
			
			// GetHeading is looked up by name and invoked with a null target, so each printable
			// type must declare a public static parameterless GetHeading returning string, or
			// printing throws.
			method = item.GetType().GetMethod("GetHeading");
			if (method == null) throw new Exception(
				string.Format("Type {0} does not implement GetHeading", item.GetType().Name));
			heading = (string)method.Invoke(null, null);
			reportMaker.AddTable(dataView, heading, columns, false);			
		}

		/// <summary>
		/// Enables flagged script "days" (e.g. Saturday, Sunday, Holiday)
		/// </summary>
		[Flags]
		public enum Days
		{
			Monday		= 0x00000001,
			Tuesday		= 0x00000002,
			Wednesday	= 0x00000004,
			Thursday	= 0x00000008,
			Friday		= 0x00000010,
			Saturday	= 0x00000020,
			Sunday		= 0x00000040,
			Holiday		= 0x00000080
		}
	}

	/// <summary>
	/// Configuration item class that can be displayed in a list
	/// </summary>
	[Serializable()]
	abstract public class ConfigListItem : ConfigItem
	{
		protected int baseNumber = 0;
		protected int  number;
		protected string name;

		/// <summary>
		/// Unique id number
		/// </summary>
		[XmlIgnore]
		public virtual int Number
		{
			get {return number;}
			set {number = value;}
		}

		/// <summary>
		/// Unique descriptive name
		/// </summary>
		[XmlIgnore] 
		public virtual string Name
		{
			get {return name;}
			set {name = value;}
		}

		/// <summary>
		/// Number of the first item in the list
		/// </summary>
		[BrowsableAttribute(false), XmlIgnore] 
		public int BaseNumber
		{
			get {return baseNumber;}
			set {baseNumber = value;}
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public ConfigListItem()
		{
		}

		/// <summary>
		/// Constructor specifying name
		/// </summary>
		public ConfigListItem(Configuration parent, string name) : base(parent)
		{
			this.name = name;
		}

		/// <summary>
		/// Constructor specifying name and number
		/// </summary>
		public ConfigListItem(Configuration parent, int number, string name)
			: base (parent)
		{
			this.number = number;
			this.name = name;
		}

		/// <summary>
		/// Returns name to ease of data binding
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Returns item given list and number
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="number">number of item to return</param>
		/// <returns>selected item</returns>
		static public object GetListItem(ConfigListItem[] itemList, int number)
		{
			int index;
			if (itemList.Length > 0)
			{
				// Position is derived from the first element's base number, so the array must be
				// dense and ordered; with base 1, number 5 maps to index 4 and number 0 gives
				// null.
				index = number - itemList[0].baseNumber;
				if (index < 0 || index > itemList.Length-1)
					return null;
				else
					return itemList[index];
			}
			else
				return null;
		}

		/// <summary>
		/// get UCM from list
		/// </summary>
		/// <param name="itemList">ucmList</param>
		/// <param name="number">UCM number</param>
		/// <returns></returns>
		static public UCM GetUcm(UCM[] itemList, int number)
		{
			foreach (UCM item in itemList) if (item.Number == number) return item;
			return null;
		}

		/// <summary>
		/// get response from list
		/// </summary>
		/// <param name="itemList">reponseList</param>
		/// <param name="number">response number</param>
		/// <returns></returns>
		static public Response GetResponse(List<Response> itemList, int number)
		{
			foreach (Response item in itemList) if (item.Number == number) return item;
			return null;
		}

		/// <summary>
		/// Returns item given list and name
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="name">name of item to return</param>
		/// <returns>selected item</returns>
		static public object GetListItem(ConfigListItem[] itemList, string name)
		{
			// Name matching here is case-insensitive, unlike the Response overload below, which
			// compares exactly.
			foreach (ConfigListItem item in itemList)
				if (string.Compare(item.Name, name, true) == 0) return item;
			return null;
		}

		/// <summary>
		/// Returns item given list and name
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="name">name of item to return</param>
		/// <returns>selected item</returns>
		static public object GetListItem(List<Response> itemList, string name)
		{
			foreach (ConfigListItem item in itemList)
				if (item.Name == name) return item;
			return null;
		}

		/// <summary>
		/// Returns item number given list and name
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="name">name of item to return</param>
		/// <returns>selected item</returns>
		static public int GetListItemNumber(ConfigListItem[] itemList, string name)
		{
			return GetListItemNumber(itemList, name, false);
		}

		/// <summary>
		/// Returns item number given list and name
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="name">name of item to return</param>
		/// <param name="setValid">True to return a valid number if name is not in array</param>
		/// <returns>selected item</returns>
		static public int GetListItemNumber(ConfigListItem[] itemList, string name, bool setValid)
		{
			Type itemType;
			ConstructorInfo constructor;
			ConfigListItem item;
			int baseNumber;

			foreach (ConfigListItem listItem in itemList)
				if (string.Compare(listItem.Name, name, true) == 0) return listItem.Number;

			if (itemList is Output[])
			{
				// Output lists accept two reserved names that are not stored as items: the
				// last-action output maps to 0 and the null output maps to 255.
				if (name == SR.GetString("LastActionOutput")) return 0;
				if (name == SR.GetString("NullOutput")) return 255;
			}

			// For an unknown name the element type is built with its parameterless constructor
			// only to read its base number, so every list element type needs a public
			// parameterless constructor.
			itemType = itemList.GetType().GetElementType();
			constructor = itemType.GetConstructor(Type.EmptyTypes);
			item = (ConfigListItem)constructor.Invoke(new object[0]);
			baseNumber = item.baseNumber;
			
			// With setValid the caller gets the first valid number even though no item has that
			// name.
			if (setValid)
				// Return valid but non-existent member number
				return baseNumber;
			else
				return baseNumber > 0 ? 0: -1;
		}

		/// <summary>
		/// Returns item number given list and name
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="name">name of item to return</param>
		/// <returns>selected response</returns>
		static public int GetListItemNumber(List<Response> itemList, string name)
		{
			// The literal NullResponse is the blank entry that GetNameList puts at the top of
			// Response lists, and it always maps to response 0.
			if (name == "NullResponse") return 0;

			foreach (ConfigListItem item in itemList)
				if (string.Compare(item.Name, name, true) == 0) return item.Number;
			return -1;
		}

		/// <summary>
		/// Returns item name given list and number
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="number">item name to return</param>
		/// <returns>selected item</returns>
		static public string GetListItemName(ConfigListItem[] itemList, int number)
		{
			foreach (ConfigListItem item in itemList)
				if (item.Number == number) return item.Name;

			if (itemList is Output[])
			{
				if (number == 0) return SR.GetString("LastActionOutput");
				if (number == 255) return SR.GetString("NullOutput");
			}
			return null;
		}

		/// <summary>
		/// Returns item name given list and number
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="number">number of name to return</param>
		/// <returns>selected response</returns>
		static public string GetListItemName(List<Response> itemList, int number)
		{
			foreach (ConfigListItem item in itemList)
				if (item.Number == number) return item.Name;
			return null;
		}		
	
		/// <summary>
		/// Returns a list of names, that is padded with at least one blank
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <returns>sorted array of names</returns>
		static public string[] GetNameList(ConfigListItem[] itemList, bool includeBlank, bool sort)
		{
			int baseIndex = includeBlank ? 1 : 0;
			string[] nameList = new string[itemList.Length + baseIndex];

			if (includeBlank)
			{
				// Response lists show NullResponse as their blank entry so that GetListItemNumber
				// can map it back to 0; other lists use a single space.
				if (itemList.GetType().GetElementType() == typeof(Response))
					nameList[0] = "NullResponse";
				else
					nameList[0] = " ";
			}

			for (int i = 0; i < itemList.Length; i++)
			{
				ConfigListItem item = itemList[i];
				nameList[i + baseIndex] = item.Name;
			}
			// When sorting, the blank entry is sorted with the names, so it stays first only while
			// it sorts ahead of them, which a space does against ordinary names.
			if (sort) Array.Sort(nameList);
			return nameList;
		}

		/// <summary>
		/// Clears the array, creates new members, sets the number of each member according
		/// to the position in the array and sets the name of member based on type name and number
		/// </summary>
		/// <param name="configuration">parent object</param>
		/// <param name="type">type of item type</param>
		/// <param name="count">number of items</param>
		/// <param name="additionalName">Name of items to append</param>
		/// <param name="additionalBase">Starting number of appended items</param>
		/// <param name="additionalCount">Number of appended items</param>
		static public Array InitializeList(Configuration configuration, Type type, int count, string additionalName, int additionalBase, int additionalCount)
		{
			// This stays 0 for types without a BaseNumber property, so their numbering starts at
			// 0.
			int instanceBase = 0;
			int thisCount = count + additionalCount;
			Array array = Array.CreateInstance(type, thisCount);
			object instance;
			PropertyInfo property;
			int itemNumber;
			string format;
			string itemName;

			// Initialize user array
			for (int i = 0; i < count; i++)
			{
				instance = Activator.CreateInstance(type);

				property = instance.GetType().GetProperty("BaseNumber");
				if (property != null)
					instanceBase = (int)property.GetValue(instance, null);
				
				itemNumber = i + instanceBase;
				// The padding width follows the item count, not the largest number: with count 9
				// and base 1 the last name is Timer9, with count 10 it is Timer10, and with count
				// 12 the names run Timer01 to Timer12.
				if (count < 10)
					format = "{0}{1}";
				else if (count < 100)
					format = "{0}{1:d2}";
				else
					format = "{0}{1:d3}";

				// Authorisation items are named User rather than after their type.
				if (type == typeof(Authorisation))
					itemName = string.Format(format, "User", itemNumber);
				else
					itemName = string.Format(format, type.Name, itemNumber);
				
				// Parent is set before Name and Number so that property setters which use the
				// parent can find it.
				property = instance.GetType().GetProperty("Parent");
				if (property != null)
					property.SetValue(instance, configuration, null);

				property = instance.GetType().GetProperty("Name");
				if (property != null)
					property.SetValue(instance, itemName, null);

				property = instance.GetType().GetProperty("Number");
				if (property != null)
					property.SetValue(instance, itemNumber, null);

				array.SetValue(instance, i);
			}

			for (int i = 0; i < additionalCount; i++)
			{
				instance = Activator.CreateInstance(type);

				property = instance.GetType().GetProperty("BaseNumber");
				itemNumber = i + additionalBase;
				
				// Appended items always get at least two digits, three once base plus count
				// reaches 100; with base 97 and count 5 the names run from additionalName097 to
				// additionalName101.
				if (additionalBase + additionalCount < 100)
					format = "{0}{1:d2}";
				else
					format = "{0}{1:d3}";

				itemName = string.Format(format, additionalName, itemNumber);
				
				property = instance.GetType().GetProperty("Parent");
				if (property != null)
					property.SetValue(instance, configuration, null);

				property = instance.GetType().GetProperty("Name");
				if (property != null)
					property.SetValue(instance, itemName, null);

				property = instance.GetType().GetProperty("Number");
				if (property != null)
					property.SetValue(instance, itemNumber, null);

				// Appended items follow the first count items in the array and are numbered from
				// additionalBase, not from the item type's base number.
				array.SetValue(instance, count + i);
			}
			return array;
		}

		/// <summary>
		/// Clears the array, creates new members, sets the number of each member according
		/// to the position in the array and sets the name of member based on type name and number
		/// </summary>
		/// <param name="configuration">parent object</param>
		/// <param name="type">type of item type</param>
		/// <param name="count">number of items</param>
		static public Array InitializeList(Configuration configuration, Type type, int count)
		{
			return InitializeList(configuration, type, count, "", 0, 0);
		}

		/// <summary>
		/// Clears the array, creates new members, sets the number of each member according
		/// to the position in the array and sets the name of member based on type name and number
		/// </summary>
		/// <param name="configuration">parent object</param>
		/// <param name="type">type of item type</param>
		/// <param name="keyword">io map keyword giving the number of items</param>
		static public Array InitializeList(Configuration configuration, Type type, string keyword)
		{
			// The item count comes from the io map value stored under this keyword.
			return InitializeList(configuration, type, configuration.IoMap.GetValue(keyword));
		}

		/// <summary>
		/// Scans list to determine if an item exists with the specified name
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="name">name of item to search for</param>
		/// <returns>true if the name was found, else false</returns>
		static public bool ContainsName(ConfigListItem[] itemList, string name)
		{
			foreach (ConfigListItem item in itemList)
				if (string.Compare(item.Name, name, true) == 0) return true;
			return false;
		}

		/// <summary>
		/// Scans list to determine if an item exists with the specified name
		/// </summary>
		/// <param name="itemList">array of items</param>
		/// <param name="name">name of item to search for</param>
		/// <returns>true if the name was found, else false</returns>
		static public bool ContainsName(List<Response> itemList, string name)
		{
			foreach (ConfigListItem item in itemList)
				if (string.Compare(item.Name, name, true) == 0) return true;
			return false;
		}
		
		/// <summary>
		/// Prints list configuration for report
		/// </summary>
		/// <param name="list">List of objects to print</param>
		/// <param name="reportMaker">Object that controls reporting</param>
		/// <param name="columns">Number of columns</param>
		/// <param name="pageBreak">True if adding a page break before report</param>
		/// <param name="orientation">Orientation of page for report</param>
		public static void Print(System.Collections.IEnumerable list, BuildReport reportMaker, int columns, bool pageBreak, PageOrientation orientation = PageOrientation.Portrait)
		{
			Assembly assembly = Assembly.GetAssembly(typeof(Configuration));
			FieldInfo fieldInfo = null;
			DataView dataView;
			string heading;
			Type configurationType = assembly.GetType("Comfort.Configuration");
			Type itemType;
			MethodInfo method;

			// Look for template for selected page
			if (reportMaker.Document.SelectedPrintRange == System.Drawing.Printing.PrintRange.CurrentPage)
			{
				fieldInfo = configurationType.GetField(reportMaker.Document.CurrentPageName);
				// As for single items, a current-page print only goes ahead when the page names a
				// Configuration field whose type name equals the array type's name.
				if (fieldInfo == null || fieldInfo.FieldType.Name != list.GetType().Name) return;
			}
			
			if (pageBreak)
				reportMaker.Builder.AddPageBreak(orientation);
			else
				reportMaker.Builder.AddText("\n\n");

			dataView = GetDataView(list);
			// GetElementType only works on arrays, so list must be an array here for the heading
			// lookup to succeed.
			itemType = list.GetType().GetElementType();
			method = itemType.GetMethod("GetHeading");
			if (method == null) throw new Exception(
				string.Format("Type {0} does not implement GetHeading", list.GetType().Name));
			heading = (string)method.Invoke(null, null);
			reportMaker.AddTable(dataView, heading, columns, false);
		}

		/// <summary>
		/// Returns a DataView object representing the public properties of a list
		/// </summary>
		/// <param name="objectList">List of items to add to the table</param>
		public static DataView GetDataView(System.Collections.IEnumerable objectList)
		{
			DataTable dataTable = new DataTable();
			Type itemType;
			Type listType = objectList.GetType();
			Type[] argumentTypes;

			// A generic list takes its item type from its single type argument; an array takes it
			// from its element type.
			if (listType.IsGenericType)
			{
				argumentTypes = listType.GetGenericArguments();
				if (argumentTypes.Length == 1)
					itemType = argumentTypes[0];
				else
					itemType = null;
			}
			else
			{
				itemType = objectList.GetType().GetElementType();
			}

			// The item type comes from the declared collection type, not from the elements, so
			// properties that exist only on subclasses are not tabled.
			PropertyInfo[] properties = itemType.GetProperties();
			SortedDictionary<int,MemberInfo> members = new SortedDictionary<int,MemberInfo>();
			// Collect all members
			MemberInfo[] allMembers = itemType.GetMembers();
			int totalCount = -1;
			
			foreach (MemberInfo anymember in allMembers)
			{
				MemberInfo member = anymember;
				bool listable;
				if (member.MemberType == MemberTypes.Property)
				{
					// ListableIf conditions are checked against the first element only, so a
					// column is either present or absent for the whole table; an empty list skips
					// this check entirely.
					System.Collections.IEnumerator enumerator = objectList.GetEnumerator();
					if (enumerator.MoveNext())
					{
						ListableIfAttribute listableIfAttribute = (ListableIfAttribute)Attribute.GetCustomAttribute(member, typeof(ListableIfAttribute));
						if (listableIfAttribute != null)
						{
							listable = true;
							foreach (PropertyInfo anyproperty in properties)
							{
								PropertyInfo property = anyproperty;
								if (property.Name == listableIfAttribute.ConditionalName)
								{
									listable = (bool)property.GetValue(enumerator.Current, null);
									break;
								}
							}

							if (!listable) {continue;}
						}
					}

					ListableAttribute listableAttribute = (ListableAttribute)Attribute.GetCustomAttribute(member, typeof(ListableAttribute));
					// An explicit Listable setting takes precedence; without one, a ListName keeps
					// the column even when the property is hidden from browsing.
					if (listableAttribute != null && !listableAttribute.Listable) {continue;}
					if (listableAttribute == null)
					{
						ListNameAttribute listNameAttribute = (ListNameAttribute)Attribute.GetCustomAttribute(member, typeof(ListNameAttribute));
						if (listNameAttribute == null)
						{
							BrowsableAttribute browsableAttribute = (BrowsableAttribute)Attribute.GetCustomAttribute(member, typeof(BrowsableAttribute));
							if (browsableAttribute != null && !browsableAttribute.Browsable) {continue;}
						}
					}

					SortedPropertyAttribute sortedAttribute = (SortedPropertyAttribute)Attribute.GetCustomAttribute(member, typeof(SortedPropertyAttribute));
					if (sortedAttribute != null)
					{
						// Each SortedProperty index must be unique among listed properties,
						// because a duplicate index makes the dictionary add throw.
						members.Add(sortedAttribute.SortedIndex, member);
						if (sortedAttribute.SortedIndex > totalCount)
							totalCount = sortedAttribute.SortedIndex;
					}
				}
			}

			// Unsorted properties are numbered after the highest sorted index; with indexes 1 to
			// 4, the first unsorted property gets key 5.
			totalCount++;

			foreach (MemberInfo anymember in allMembers)
			{
				MemberInfo member = anymember;
				if (member.MemberType == MemberTypes.Property)
				{
					ListableAttribute listableAttribute = (ListableAttribute)Attribute.GetCustomAttribute(member, typeof(ListableAttribute));
					if (listableAttribute != null && !listableAttribute.Listable) {continue;}
					if (listableAttribute == null)
					{
						ListNameAttribute listNameAttribute = (ListNameAttribute)Attribute.GetCustomAttribute(member, typeof(ListNameAttribute));
						if (listNameAttribute == null)
						{
							BrowsableAttribute browsableAttribute = (BrowsableAttribute)Attribute.GetCustomAttribute(member, typeof(BrowsableAttribute));
							if (browsableAttribute != null && !browsableAttribute.Browsable) {continue;}
						}
					}

					SortedPropertyAttribute sortedAttribute = (SortedPropertyAttribute)Attribute.GetCustomAttribute(member, typeof(SortedPropertyAttribute));
					// Unsorted columns keep reflection order, which the runtime does not guarantee
					// to be stable.
					if (sortedAttribute == null)
						members.Add(totalCount++, member);
				}
			}

			foreach (MemberInfo anymember in members.Values)
			{
				MemberInfo member = anymember;
				string name;
				ListNameAttribute listName = (ListNameAttribute)Attribute.GetCustomAttribute(member, typeof(ListNameAttribute));
				
				if (listName != null)
				{
					name = listName.ListName;
				}
				else
				{
					DisplayNameAttribute displayNameAttribute = (DisplayNameAttribute)Attribute.GetCustomAttribute(member, typeof(DisplayNameAttribute));
					if (displayNameAttribute == null || displayNameAttribute.DisplayName.Length == 0)
						name = member.Name;
					else
						name = displayNameAttribute.DisplayName;
				}

				// Column titles come from ListName first, then DisplayName, then the property
				// name, and two columns with the same title make the add throw.
				dataTable.Columns.Add(name);
			}
							
			// Whether a Locations column is added is decided by the first element alone, and an
			// empty list never gets one.
			bool showLocations = false;
			System.Collections.IEnumerator ienumerator = objectList.GetEnumerator();
			if (ienumerator.MoveNext())
			{
				PropertyInfo propertyInfo = itemType.GetProperty("ShowLocations");
				showLocations = (bool)propertyInfo.GetValue(ienumerator.Current, null);
			}

			if (showLocations)
				dataTable.Columns.Add(SR.GetString("Locations"));
			
			foreach (object instance in objectList)
			{
				List<string> values = new List<string>();

				PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(instance);
				foreach (MemberInfo anymember in members.Values)
				{
					MemberInfo member = anymember;
					foreach (PropertyInfo anyproperty in properties)
					{
						PropertyInfo propInfo = anyproperty;
						if (propInfo.Name == member.Name)
						{
							object value = propInfo.GetValue(instance, null);
							// Properties that a type descriptor hides for this instance print as
							// blank, while the column stays so that the rows remain aligned.
							if (collection.Find(propInfo.Name, false) == null)
								value = "";
							string text = GetDisplayText(member, value);
							// special case
							if (itemType == typeof(AlarmType))
								text = Util.BreakLine(text, ' ', 12);
							values.Add(text);
							break;
						}
					}
				}
				
				if (showLocations)
				{
					MethodInfo method = itemType.GetMethod("GetIoData");
					if (method == null) throw new Exception(
						string.Format("Type {0} does not implement GetIoData", itemType.Name));
					// Location data are split at semicolons into separate lines, and each line is
					// wrapped at commas to about 25 characters.
					string value = (string)method.Invoke(instance, new object[]{""});
					string[] split = value.Split(';');
					for (int i = 0; i < split.Length; i++)
					{
						split[i] = Util.BreakLine(split[i].Trim(), ',', 25);
					}
					values.Add(string.Join(Environment.NewLine, split));
				}
				dataTable.Rows.Add(values.ToArray());
			}

			return dataTable.DefaultView;
		}
		static string GetDisplayText(MemberInfo memberInfo, object value)
		{
			SRPropertyValueDisplayedAsAttribute displayAsAttribute;
			displayAsAttribute = (SRPropertyValueDisplayedAsAttribute)Attribute.GetCustomAttribute(memberInfo, typeof(SRPropertyValueDisplayedAsAttribute));
			if (displayAsAttribute != null)
			{
				// Get integer value of value
				int valueIndex = -1;
				if (value is bool)
				{
					// True maps to the first displayed value and false to the second.
					valueIndex = ((bool)value) ? 0 : 1;
				}
				else if (value is Enum)
				{
					
					// Check for flags attribute
					object[] attributes = value.GetType().GetCustomAttributes(true);
					bool flags = false;
					foreach (object othertype in attributes)
					{
						object type = othertype;
						if (type is FlagsAttribute)
						{
							flags = true;
							break;
						}
					}

					// Display flags
					if (flags)
					{
						StringBuilder displayList = new StringBuilder();
						for (int j = 0; j < displayAsAttribute.DisplayedValues.Length; j++)
						{
							// For a flags enum, displayed value j names bit j, and the names of
							// the set bits are joined with commas; with Days equal to 0x21 the
							// result is Monday,Saturday when the values follow the enum order.
							if (((int)value & (1 << j)) != 0)
							{
								if (displayList.Length > 0)
									displayList.Append(",");
								displayList.Append(((string[])displayAsAttribute.DisplayedValues)[j]);
							}
						}
						return displayList.ToString();
					}

					// Plain enums index the displayed values by their numeric value, and a value
					// outside that range falls back to the formatting below.
					valueIndex = Convert.ToInt32(value);
				}

				if (valueIndex >= 0 && valueIndex < displayAsAttribute.DisplayedValues.Length)
					return (string)displayAsAttribute.DisplayedValues[valueIndex];
			}
			
			ListFormatAttribute formatAttribute = (ListFormatAttribute)Attribute.GetCustomAttribute(memberInfo, typeof(ListFormatAttribute));
			if (formatAttribute != null)
			{
				// A list format is applied as a DateTime format string for dates and as a
				// composite format string for any other value.
				if (value is DateTime)
					return ((DateTime)value).ToString(formatAttribute.Format);
				else
					return string.Format(formatAttribute.Format, value);
			}
			else if (value == null)
			{
				return "";
			}
			return value.ToString();
					
		}
	}
}
