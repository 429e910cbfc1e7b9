// Stand-in for the VisualHint Smart PropertyGrid.Net control library: the grid control with its properties, events and settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace VisualHint.SmartPropertyGrid
{
	public class PropertyGrid : UserControl, ISupportInitialize
	{
		public enum NavigationKeyModes { ArrowKeys, Inside, Release, IgnoreWhenParentedOutsideActiveForm }
		public enum ReadOnlyVisuals { Color, ForeColor, ReadOnlyFeel, SemiTransparent }
		public enum ToolTipModes { All, AllVisible, Comments, ToolTipsOnValuesAndLabels }
		public enum TabKeyNavigationModes { BetweenProperties }
		[Flags]
		public enum PropertyStateFlags { Value = 1, SortingMode = 2, ViewMode = 4 }

		public delegate void PropertyCreatedEventHandler(object sender, PropertyCreatedEventArgs e);
		public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
		public delegate void DisplayedValuesNeededEventHandler(object sender, DisplayedValuesNeededEventArgs e);
		public delegate void SelectedObjectChangedEventHandler(object sender, SelectedObjectChangedEventArgs e);
		public delegate void HyperLinkPropertyClickedEventHandler(object sender, PropertyHyperLinkClickedEventArgs e);
		public delegate void InPlaceCtrlCreatedEventHandler(object sender, InPlaceCtrlCreatedEventArgs e);

		public event PropertyCreatedEventHandler PropertyCreated;
		public event PropertyChangedEventHandler PropertyChanged;
		public event DisplayedValuesNeededEventHandler DisplayedValuesNeeded;
		public event SelectedObjectChangedEventHandler SelectedObjectChanged;
		public event HyperLinkPropertyClickedEventHandler HyperLinkPropertyClicked;
		public event InPlaceCtrlCreatedEventHandler InPlaceCtrlCreated;

		private object selectedObject;
		private List<Property> properties = new List<Property>();
		private Property selectedProperty;
		private Dictionary<Property, Control> editors = new Dictionary<Property, Control>();
		private Panel rows = new Panel();
		private Label comments = new Label();
		private ToolTip toolTip = new ToolTip();
		private bool commentsVisibility;
		private bool building;
		private Func<bool> pendingCommit;

		public PropertyGrid()
		{
			rows.Dock = DockStyle.Fill;
			rows.AutoScroll = true;
			rows.Resize += delegate { ArrangeLabels(); };
			comments.Dock = DockStyle.Bottom;
			comments.Height = 60;
			comments.Visible = false;
			Controls.Add(rows);
			Controls.Add(comments);
			LabelColumnWidthRatio = 0.4;
		}

		/// <summary>
		/// AutoCompletionTimerDuration, NavigationKeyMode, PropertyLabelBackColor,
		/// PropertyValueBackColor, ReadOnlyVisual, TabKeyNavigationMode and ToolTipMode are only
		/// stored in this stub and change nothing on screen, whereas the library applies them to
		/// the grid.
		/// </summary>
		public int AutoCompletionTimerDuration { get; set; }
		public Color CommentsBackColor { get { return comments.BackColor; } set { comments.BackColor = value; } }
		public int CommentsHeight { get { return comments.Height; } set { comments.Height = value; } }
		public bool CommentsVisibility { get { return commentsVisibility; } set { comments.Visible = commentsVisibility = value; } }
		public double LabelColumnWidthRatio { get; set; }
		public NavigationKeyModes NavigationKeyMode { get; set; }
		public Color PropertyLabelBackColor { get; set; }
		public Color PropertyValueBackColor { get; set; }
		public Color ReadOnlyForeColor { get; set; }
		public ReadOnlyVisuals ReadOnlyVisual { get; set; }
		public TabKeyNavigationModes TabKeyNavigationMode { get; set; }
		public ToolTipModes ToolTipMode { get; set; }

		public object SelectedObject
		{
			get { return selectedObject; }
			set
			{
				selectedObject = value;
				RefreshProperties();
				SelectedObjectChanged?.Invoke(this, new SelectedObjectChangedEventArgs());
			}
		}

		public PropertyEnumerator FirstProperty
		{
			get { return new PropertyEnumerator(properties, properties.FirstOrDefault()); }
		}

		public PropertyEnumerator FirstDisplayedProperty
		{
			get { return new PropertyEnumerator(properties, properties.FirstOrDefault(p => p.visible)); }
		}

		public PropertyEnumerator SelectedPropertyEnumerator
		{
			get { return new PropertyEnumerator(properties, selectedProperty); }
		}

		/// <summary>
		/// BeginInit and EndInit do nothing here, so nothing is deferred between them as
		/// ISupportInitialize allows; each setting acts as soon as it is assigned.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void RefreshProperties()
		{
			string selected = selectedProperty?.Name;
			building = true;
			properties.Clear();
			if (selectedObject != null)
				AddProperties(selectedObject, 0);
			foreach (Property property in properties.ToArray())
				PropertyCreated?.Invoke(this, new PropertyCreatedEventArgs(new PropertyEnumerator(properties, property)));
			selectedProperty = properties.FirstOrDefault(p => p.Name == selected);
			BuildRows();
		}

		/// <summary>
		/// The id is ignored in this stub, so the new link row can be found again only through the
		/// returned enumerator or its text.
		/// </summary>
		public PropertyEnumerator AppendHyperLinkProperty(PropertyEnumerator after, int id, string text, string comment)
		{
			Property property = new Property(this, text, comment);
			properties.Insert(after.Property == null ? properties.Count : properties.IndexOf(after.Property) + 1, property);
			if (!building)
				BuildRows();
			return new PropertyEnumerator(properties, property);
		}

		public void SelectProperty(PropertyEnumerator propertyEnum)
		{
			SelectRow(propertyEnum.Property);
		}

		public void SelectAndFocusProperty(PropertyEnumerator propertyEnum, bool focus)
		{
			SelectRow(propertyEnum.Property);
			Control editor;
			if (focus && propertyEnum.Property != null && editors.TryGetValue(propertyEnum.Property, out editor))
				editor.Focus();
		}

		public void ShowProperty(PropertyEnumerator propertyEnum, bool show)
		{
			if (propertyEnum.Property != null)
				propertyEnum.Property.visible = show;
			if (!building)
				BuildRows();
		}

		/// <summary>
		/// The flags are ignored here: only the selected property's name is saved, whereas the
		/// library saves the states the flags name, such as values, sorting mode and view mode.
		/// </summary>
		public object SavePropertiesStates(PropertyStateFlags flags)
		{
			return selectedProperty?.Name;
		}

		/// <summary>
		/// Only the selection is restored, and the rows are not rebuilt, so no editor gets focus
		/// from this call.
		/// </summary>
		public void RestorePropertiesStates(object states)
		{
			selectedProperty = properties.FirstOrDefault(p => p.Name == (string)states);
		}

		internal void OnPropertyChanged(Property property)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(new PropertyEnumerator(properties, property)));
			RefreshProperties();
		}

		internal static T Find<T>(PropertyDescriptor descriptor) where T : Attribute
		{
			return descriptor == null ? null : (T)descriptor.Attributes[typeof(T)];
		}

		internal static string Display(object value, string[] shown, TypeConverter converter)
		{
			long index = value is bool ? ((bool)value ? 0 : 1) : value is Enum ? Convert.ToInt64(value) : -1;
			if (shown != null && index >= 0 && index < shown.Length)
				return shown[index];
			return value == null ? "" : value is string ? (string)value : converter.ConvertToString(value);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Form form = FindForm();
			if (form != null)
			{
				form.FormClosing -= FormClosing;
				form.FormClosing += FormClosing;
			}
		}

		// An edit still open in a text box is committed when the form closes; OK is refused while it fails.
		private void FormClosing(object sender, FormClosingEventArgs e)
		{
			if (((Form)sender).DialogResult == DialogResult.OK && pendingCommit != null && !pendingCommit())
				e.Cancel = true;
		}

		#region Rows
		private void AddProperties(object target, int level)
		{
			IEnumerable<PropertyDescriptor> descriptors = TypeDescriptor.GetProperties(target).Cast<PropertyDescriptor>().Where(d => d.IsBrowsable)
				.OrderBy(d => Find<SortedPropertyAttribute>(d)?.SortedIndex ?? int.MaxValue);
			// In this stub, categories become fixed bold header rows that cannot be collapsed,
			// unlike the library's category rows. Child properties of a ShowChildProperties value
			// are always listed expanded under their parent.
			foreach (IGrouping<string, PropertyDescriptor> category in descriptors.GroupBy(d => d.Category).OrderBy(g => CategoryIndex(g.First())))
			{
				if (level == 0)
					properties.Add(new Property(this, category.Key));
				foreach (PropertyDescriptor descriptor in category)
				{
					Property property = new Property(this, descriptor, target, level);
					properties.Add(property);
					object value = property.Value.Current;
					if (Find<ShowChildPropertiesAttribute>(descriptor)?.Show == true && value != null)
						AddProperties(value, level + 1);
				}
			}
		}

		// The category attribute of this project carries its place in a SortIndex property.
		private static int CategoryIndex(PropertyDescriptor descriptor)
		{
			Attribute category = descriptor.Attributes[typeof(CategoryAttribute)];
			object index = category?.GetType().GetProperty("SortIndex")?.GetValue(category, null);
			return index is int ? (int)index : int.MaxValue;
		}

		private void BuildRows()
		{
			bool focused = rows.ContainsFocus;
			building = true;
			pendingCommit = null;
			Control[] old = rows.Controls.Cast<Control>().ToArray();
			rows.SuspendLayout();
			rows.Controls.Clear();
			rows.AutoScrollPosition = Point.Empty;
			editors.Clear();
			int y = 0;
			foreach (Property property in properties.Where(p => p.visible))
			{
				// Sized before its editor docks in it: Mono hides a window squeezed to no width and may not show it again.
				Panel row = new Panel { Width = rows.ClientSize.Width };
				Label label = property.hyperLink ? new LinkLabel() : new Label();
				label.Text = property.DisplayName;
				label.AutoEllipsis = true;
				label.TextAlign = ContentAlignment.MiddleLeft;
				label.Width = (int)(rows.ClientSize.Width * LabelColumnWidthRatio);
				label.Padding = new Padding(property.level * 12, 0, 0, 0);
				label.Click += delegate { SelectRow(property); };
				toolTip.SetToolTip(label, property.Comment);
				if (property.hyperLink)
					((LinkLabel)label).LinkClicked += delegate { HyperLinkPropertyClicked?.Invoke(this, new PropertyHyperLinkClickedEventArgs(new PropertyEnumerator(properties, property))); };
				if (property.descriptor == null)
				{
					label.Dock = DockStyle.Fill;
					row.Height = 22;
					if (!property.hyperLink)
					{
						label.Font = new Font(Font, FontStyle.Bold);
						label.BackColor = SystemColors.ControlLight;
					}
				}
				else
				{
					Control editor = CreateEditor(property, (int)(rows.ClientSize.Width * (1 - LabelColumnWidthRatio)));
					editor.Dock = DockStyle.Fill;
					editor.Enter += delegate { SelectRow(property); };
					editors[property] = editor;
					row.Height = Math.Max(24, editor.Height);
					row.Controls.Add(editor);
					if (editor is TextBox || editor is ComboBox)
						AddEditorButton(row, property);
					label.Dock = DockStyle.Left;
					row.Tag = label;
					InPlaceCtrlCreated?.Invoke(this, new InPlaceCtrlCreatedEventArgs(editor));
				}
				row.Controls.Add(label);
				row.Top = y;
				row.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
				rows.Controls.Add(row);
				y += row.Height;
			}
			foreach (Control row in rows.Controls)
				row.Width = rows.ClientSize.Width - (y > rows.ClientSize.Height ? SystemInformation.VerticalScrollBarWidth : 0);
			ArrangeLabels();
			rows.ResumeLayout();
			foreach (Control control in old)
				control.Dispose();
			building = false;
			Control focus;
			if (focused && selectedProperty != null && editors.TryGetValue(selectedProperty, out focus))
				focus.Focus();
		}

		private void ArrangeLabels()
		{
			foreach (Control row in rows.Controls)
			{
				if (row.Tag is Label)
					((Label)row.Tag).Width = (int)(row.Width * LabelColumnWidthRatio);
				row.PerformLayout();
			}
		}

		private void SelectRow(Property property)
		{
			if (building || property == null || property == selectedProperty)
				return;
			selectedProperty = property;
			ShowComment(property.DisplayName + Environment.NewLine + property.Comment, SystemColors.ControlText);
		}

		private void ShowComment(string text, Color color)
		{
			comments.Text = text;
			comments.ForeColor = color;
			comments.Visible = commentsVisibility || color != SystemColors.ControlText;
		}
		#endregion

		#region Editors
		private Control CreateEditor(Property property, int width)
		{
			PropertyDescriptor descriptor = property.descriptor;
			Type type = descriptor.PropertyType;
			object value = property.Value.Current;
			string feel = Find<PropertyFeelAttribute>(descriptor)?.Feel;
			PropertyLookAttribute look = Find<PropertyLookAttribute>(descriptor);
			Type lookType = look?.LookType;
			string[] shown = Find<PropertyValueDisplayedAsAttribute>(descriptor)?.DisplayedValues;
			bool checkBox = feel == "checkbox" || lookType == typeof(PropertyCheckboxLook);
			if (property.Value.ReadOnly)
				return new TextBox { ReadOnly = true, Text = property.Value.Text, ForeColor = ReadOnlyForeColor.IsEmpty ? SystemColors.GrayText : ReadOnlyForeColor };
			if (feel == "button" || lookType == typeof(PropertyFullWidthButtonLook))
			{
				Button button = new Button { Text = Find<ButtonSettingsAttribute>(descriptor)?.Text ?? property.DisplayName };
				button.Click += delegate { Post(() => property.Value.SetValue(true)); };
				return button;
			}
			if (checkBox && type.IsEnum && type.IsDefined(typeof(FlagsAttribute), false))
			{
				FlowLayoutPanel flow = new FlowLayoutPanel();
				long bits = value == null ? 0 : Convert.ToInt64(value);
				foreach (object flag in Enum.GetValues(type))
				{
					long bit = Convert.ToInt64(flag);
					if (bit <= 0 || (bit & (bit - 1)) != 0)
						continue;
					int index = (int)Math.Round(Math.Log(bit, 2));
					CheckBox box = new CheckBox { AutoSize = true, Checked = (bits & bit) != 0, Tag = bit, Text = shown != null && index < shown.Length ? shown[index] : flag.ToString() };
					box.CheckedChanged += Changed(property, () => Enum.ToObject(type, flow.Controls.Cast<CheckBox>().Where(c => c.Checked).Sum(c => (long)c.Tag)));
					flow.Controls.Add(box);
				}
				return Flow(flow, width);
			}
			if (checkBox && type == typeof(bool))
			{
				CheckBox box = new CheckBox { Checked = value is bool && (bool)value };
				box.CheckedChanged += Changed(property, () => box.Checked);
				return box;
			}
			if (feel == "radiobutton" || lookType == typeof(PropertyRadioButtonLook))
			{
				FlowLayoutPanel flow = new FlowLayoutPanel();
				foreach (KeyValuePair<string, object> item in ListValues(property, shown))
				{
					RadioButton radio = new RadioButton { AutoSize = true, Text = item.Key, Checked = Equals(item.Value, value) };
					EventHandler changed = Changed(property, () => item.Value);
					radio.CheckedChanged += (s, e) => { if (radio.Checked) changed(s, e); };
					flow.Controls.Add(radio);
				}
				return Flow(flow, width);
			}
			if (feel == "datetime" || lookType == typeof(PropertyDateTimeLook))
			{
				string format = look?.LookArguments.FirstOrDefault() as string;
				DateTime date = value is DateTime ? (DateTime)value : DateTime.Now;
				DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = format ?? "dd-MMM-yyyy HH:mm", ShowUpDown = format != null && !format.Contains("d") };
				picker.Value = date < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime.Date + date.TimeOfDay : date;
				Func<object> read = () => picker.ShowUpDown ? date.Date + picker.Value.TimeOfDay : picker.Value;
				picker.CloseUp += Changed(property, read);
				return Wire(picker, property, read);
			}
			if (feel == "trackbar")
			{
				PropertyValidatorMinMax range = property.Value.Validator as PropertyValidatorMinMax;
				TrackBarSettingsAttribute settings = Find<TrackBarSettingsAttribute>(descriptor);
				int current = value == null ? 0 : Convert.ToInt32(value);
				TrackBar bar = new TrackBar { AutoSize = false, Height = 28, TickStyle = TickStyle.None };
				bar.Minimum = Math.Min(current, range == null ? 0 : Convert.ToInt32(range.minimum));
				bar.Maximum = Math.Max(current, range == null ? 100 : Convert.ToInt32(range.maximum));
				bar.Value = current;
				if (settings != null)
				{
					bar.SmallChange = settings.SmallChange;
					bar.LargeChange = settings.LargeChange;
				}
				bar.MouseUp += (s, e) => Changed(property, () => bar.Value)(s, e);
				bar.KeyUp += (s, e) => Changed(property, () => bar.Value)(s, e);
				return bar;
			}
			if (feel == "editupdown" && (type.IsPrimitive || type == typeof(decimal)) && type != typeof(bool) && type != typeof(char))
			{
				NumericUpDown upDown = new NumericUpDown { Minimum = -1000000000, Maximum = 1000000000 };
				if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
					upDown.DecimalPlaces = 2;
				else
				{
					upDown.Minimum = Convert.ToDecimal(type.GetField("MinValue").GetValue(null));
					upDown.Maximum = Convert.ToDecimal(type.GetField("MaxValue").GetValue(null));
				}
				upDown.Value = value == null ? 0 : Convert.ToDecimal(value);
				upDown.ValueChanged += Changed(property, () => upDown.Value);
				return Wire(upDown, property, () => upDown.Value);
			}
			if (feel == "list" || type.IsEnum || type == typeof(bool) || shown != null)
			{
				List<KeyValuePair<string, object>> items = ListValues(property, shown);
				string text = property.Value.Text;
				ComboBox combo = new ComboBox { DropDownStyle = items.Count > 0 ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
				combo.Items.AddRange(items.Select(i => (object)i.Key).ToArray());
				if (items.Count == 0)
				{
					combo.Text = text;
					bool typed = false;
					combo.TextUpdate += delegate { typed = true; };
					return Wire(combo, property, () => typed ? combo.Text : text);
				}
				combo.SelectedIndex = items.FindIndex(i => Equals(i.Value, value) || i.Key == text);
				EventHandler changed = Changed(property, () => combo.SelectedIndex < 0 ? value : items[combo.SelectedIndex].Value);
				combo.SelectedIndexChanged += (s, e) => { if (!combo.DroppedDown) changed(s, e); };
				combo.DropDownClosed += changed;
				return combo;
			}
			TextBox textBox = new TextBox { Text = property.Value.Text, UseSystemPasswordChar = lookType == typeof(PropertyPasswordLook) };
			textBox.ReadOnly = Find<UITypeEditorTextBoxVisibilityAttribute>(descriptor)?.Visible == false || !descriptor.Converter.CanConvertFrom(typeof(string));
			if (lookType == typeof(PropertyMultilineEditLook))
			{
				textBox.Multiline = true;
				textBox.ScrollBars = ScrollBars.Vertical;
				textBox.Height = 20 * (Find<PropertyHeightMultiplierAttribute>(descriptor)?.Multiplier ?? 3);
			}
			else
				textBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && !textBox.ReadOnly) Changed(property, () => textBox.Text)(s, e); };
			return textBox.ReadOnly ? textBox : Wire(textBox, property, () => textBox.Text);
		}

		private void AddEditorButton(Panel row, Property property)
		{
			UITypeEditor typeEditor = property.Value.ReadOnly ? null : (UITypeEditor)property.descriptor.GetEditor(typeof(UITypeEditor));
			EditorContext context = new EditorContext(this, property);
			if (typeEditor == null || typeEditor.GetEditStyle(context) == UITypeEditorEditStyle.None)
				return;
			Button button = new Button { Text = "...", Width = 26, Dock = DockStyle.Right };
			button.Click += (s, e) =>
			{
				object value = typeEditor.EditValue(context, context, property.Value.GetValue());
				Changed(property, () => value)(s, e);
			};
			row.Controls.Add(button);
		}

		private List<KeyValuePair<string, object>> ListValues(Property property, string[] shown)
		{
			PropertyDescriptor descriptor = property.descriptor;
			DisplayedValuesNeededEventArgs e = new DisplayedValuesNeededEventArgs(new PropertyEnumerator(properties, property));
			DisplayedValuesNeeded?.Invoke(this, e);
			IEnumerable<object> values = e.DisplayedValues;
			if (values == null && descriptor.PropertyType == typeof(bool))
				values = new object[] { true, false };
			else if (values == null && descriptor.PropertyType.IsEnum)
				values = Enum.GetValues(descriptor.PropertyType).Cast<object>().Distinct();
			else if (values == null && descriptor.Converter.GetStandardValuesSupported())
				values = descriptor.Converter.GetStandardValues().Cast<object>();
			else if (values == null)
				values = shown ?? new string[0];
			return values.Select(v => new KeyValuePair<string, object>(Display(v, shown, descriptor.Converter), v)).ToList();
		}

		private static Control Flow(FlowLayoutPanel flow, int width)
		{
			flow.Height = flow.GetPreferredSize(new Size(width, 0)).Height;
			return flow;
		}

		private Control Wire(Control editor, Property property, Func<object> read)
		{
			editor.Enter += delegate { pendingCommit = () => Commit(property, read()); };
			editor.Leave += Changed(property, read);
			return editor;
		}

		// The value is read at once and committed after the editor's event, as a commit rebuilds the rows.
		private EventHandler Changed(Property property, Func<object> read)
		{
			return delegate
			{
				if (building)
					return;
				object value = read();
				Post(() => Commit(property, value));
			};
		}

		private void Post(Action action)
		{
			if (IsHandleCreated)
				BeginInvoke(action);
			else
				action();
		}

		private bool Commit(Property property, object value)
		{
			try
			{
				if (value is string && (string)value == property.Value.Text || Equals(property.Value.Convert(value), property.Value.GetValue()))
					return true;
			}
			catch (Exception)
			{
			}
			if (property.Value.Set(value))
				return true;
			ShowComment(PropertyValidatorBase.Message.Length > 0 ? PropertyValidatorBase.Message : "Invalid value", Color.Red);
			BuildRows();
			return false;
		}
		#endregion
	}

	/// <summary>
	/// This stub always gives a null Container, always allows a change in OnComponentChanging and
	/// ignores OnComponentChanged. It shows a drop-down editor as a borderless modal form at the
	/// mouse position rather than under the value.
	/// </summary>
	internal class EditorContext : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		private PropertyGrid grid;
		private Property property;
		private Form dropDown;

		public EditorContext(PropertyGrid grid, Property property)
		{
			this.grid = grid;
			this.property = property;
		}

		public IContainer Container { get { return null; } }
		public object Instance { get { return property.target; } }
		public PropertyDescriptor PropertyDescriptor { get { return property.descriptor; } }

		public bool OnComponentChanging()
		{
			return true;
		}

		public void OnComponentChanged()
		{
		}

		public object GetService(Type serviceType)
		{
			return serviceType.IsInstanceOfType(this) ? this : null;
		}

		public DialogResult ShowDialog(Form dialog)
		{
			return dialog.ShowDialog(grid.FindForm());
		}

		public void DropDownControl(Control control)
		{
			dropDown = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = Cursor.Position, ClientSize = control.Size };
			control.Dock = DockStyle.Fill;
			dropDown.Controls.Add(control);
			dropDown.Deactivate += delegate { if (dropDown.Visible) dropDown.Close(); };
			dropDown.ShowDialog(grid.FindForm());
			dropDown.Controls.Remove(control);
			dropDown.Dispose();
		}

		public void CloseDropDown()
		{
			dropDown?.Close();
		}
	}

	public class PropertyEnumerator
	{
		private List<Property> properties;

		public PropertyEnumerator(List<Property> properties, Property property)
		{
			this.properties = properties;
			Property = property;
		}

		public Property Property { get; }

		/// <summary>
		/// MoveNext walks the flat list in this stub, so it also visits hidden rows, category
		/// headers and nested child rows. Past the last row it gives an enumerator on null, and
		/// moving on from there returns that same enumerator.
		/// </summary>
		public PropertyEnumerator MoveNext()
		{
			if (Property == null)
				return this;
			int index = properties.IndexOf(Property) + 1;
			return new PropertyEnumerator(properties, index < properties.Count ? properties[index] : null);
		}

		public override bool Equals(object obj)
		{
			return obj is PropertyEnumerator && ((PropertyEnumerator)obj).Property == Property;
		}

		public override int GetHashCode()
		{
			return Property == null ? 0 : Property.GetHashCode();
		}

		public static bool operator ==(PropertyEnumerator a, PropertyEnumerator b)
		{
			return Equals(a, b);
		}

		public static bool operator !=(PropertyEnumerator a, PropertyEnumerator b)
		{
			return !Equals(a, b);
		}
	}

	public class Property
	{
		internal bool visible = true;
		internal bool hyperLink;
		internal int level;
		internal PropertyDescriptor descriptor;
		internal object target;

		internal Property(PropertyGrid grid, PropertyDescriptor descriptor, object target, int level)
		{
			this.descriptor = descriptor;
			this.target = target;
			this.level = level;
			Name = descriptor.Name;
			DisplayName = descriptor.DisplayName;
			Comment = descriptor.Description;
			Value = new PropertyValue(grid, this);
		}

		internal Property(PropertyGrid grid, string category)
		{
			Name = DisplayName = category;
			Value = new PropertyValue(grid, this);
		}

		internal Property(PropertyGrid grid, string text, string comment)
		{
			hyperLink = true;
			Name = DisplayName = text;
			Comment = comment;
			Value = new PropertyValue(grid, this);
		}

		public string Name { get; }
		public string DisplayName { get; }
		public string Comment { get; set; }
		public PropertyValue Value { get; }
	}

	public class PropertyValue
	{
		private PropertyGrid grid;
		private Property property;

		internal PropertyValue(PropertyGrid grid, Property property)
		{
			this.grid = grid;
			this.property = property;
			PropertyDescriptor descriptor = property.descriptor;
			ReadOnly = descriptor == null || descriptor.IsReadOnly;
			PropertyValidatorAttribute validator = PropertyGrid.Find<PropertyValidatorAttribute>(descriptor);
			if (validator != null)
				Validator = (PropertyValidatorBase)Activator.CreateInstance(validator.ValidatorType, validator.ValidatorArguments);
		}

		public bool ReadOnly { get; set; }
		public PropertyValidatorBase Validator { get; set; }
		public object PreviousValue { get; private set; }

		internal object Current
		{
			get
			{
				try
				{
					return GetValue();
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		internal string Text
		{
			get { return PropertyGrid.Display(Current, PropertyGrid.Find<PropertyValueDisplayedAsAttribute>(property.descriptor)?.DisplayedValues, property.descriptor.Converter); }
		}

		public object GetValue()
		{
			return property.descriptor?.GetValue(property.target);
		}

		public void SetValue(object value)
		{
			Set(value);
		}

		internal object Convert(object value)
		{
			PropertyDescriptor descriptor = property.descriptor;
			Type type = Nullable.GetUnderlyingType(descriptor.PropertyType) ?? descriptor.PropertyType;
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (value is string)
				return descriptor.Converter.ConvertFromString((string)value);
			return System.Convert.ChangeType(value, type);
		}

		// Converts, validates and sets the value; a refused value leaves the property as it was and the reason in PropertyValidatorBase.Message.
		internal bool Set(object value)
		{
			PropertyValidatorBase.Message = "";
			if (property.descriptor == null)
				return false;
			try
			{
				value = Convert(value);
			}
			catch (Exception e)
			{
				PropertyValidatorBase.Message = (e.InnerException ?? e).Message;
				return false;
			}
			if (Validator != null && !Validator.Check(value, true))
				return false;
			PreviousValue = GetValue();
			property.descriptor.SetValue(property.target, value);
			grid.OnPropertyChanged(property);
			return true;
		}
	}

	public class PropertyEnumEventArgs : EventArgs
	{
		public PropertyEnumEventArgs(PropertyEnumerator propertyEnum)
		{
			PropertyEnum = propertyEnum;
		}

		public PropertyEnumerator PropertyEnum { get; }
	}

	public class PropertyCreatedEventArgs : PropertyEnumEventArgs
	{
		public PropertyCreatedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum)
		{
		}
	}

	public class PropertyChangedEventArgs : PropertyEnumEventArgs
	{
		public PropertyChangedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum)
		{
		}
	}

	public class PropertyHyperLinkClickedEventArgs : PropertyEnumEventArgs
	{
		public PropertyHyperLinkClickedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum)
		{
		}
	}

	public class DisplayedValuesNeededEventArgs : PropertyEnumEventArgs
	{
		public DisplayedValuesNeededEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum)
		{
		}

		public object[] DisplayedValues { get; set; }
	}

	public class SelectedObjectChangedEventArgs : EventArgs
	{
	}

	public class InPlaceCtrlCreatedEventArgs : EventArgs
	{
		public InPlaceCtrlCreatedEventArgs(Control inPlaceCtrl)
		{
			InPlaceCtrl = inPlaceCtrl;
		}

		public Control InPlaceCtrl { get; }
	}
}
