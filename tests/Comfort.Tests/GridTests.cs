/*
 * Exercises ComfortPropertyGrid by reaching its rows through Row and its child controls through
 * Find, then setting values as the grid's editors would. The tests check that validators refuse
 * bad input while the edited object keeps its value, that rows appear or vanish as another value
 * changes, and that a list supplied through DisplayedValuesNeeded maps back to the property.
 * PropertyValidatorBase.Message is static, so each check reads it right after the refusal that set
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using Xunit;

namespace Comfort.Tests
{
	public class GridTests
	{
		/// <summary>
		/// Walks the rows from FirstProperty with MoveNext until an enumerator with a null Property
		/// ends the walk, and returns the first row whose name matches. It returns null when none
		/// matches, which is how the tests check that a row is hidden.
		/// </summary>
		internal static Property Row(ComfortPropertyGrid grid, string name)
		{
			for (PropertyEnumerator row = grid.FirstProperty; row.Property != null; row = row.MoveNext())
			{
				if (row.Property.Name == name)
					return row.Property;
			}
			return null;
		}

		/// <summary>
		/// Depth-first over the control tree, yielding each child before its own descendants. The
		/// cast goes through object because a type parameter cannot be cast from Control directly.
		/// </summary>
		private static IEnumerable<T> Find<T>(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)(object)c } : new T[0]).Concat(Find<T>(c)));
		}

		[Fact]
		public void NameFailingItsValidatorIsRefusedAndAGoodOneIsSetWithItsPreviousValue()
		{
			Holiday holiday = new Holiday();
			holiday.Name = "Easter";
			ComfortPropertyGrid grid = new ComfortPropertyGrid();
			object previous = null;
			// Keeps the PreviousValue of the last change reported, so after "Boxing" is accepted
			// it must hold "Easter".
			grid.PropertyChanged += (s, e) => previous = e.PropertyEnum.Property.Value.PreviousValue;
			grid.SelectedObject = holiday;
			// "1st" fails the first-letter rule, so the holiday keeps "Easter".
			Row(grid, "Name").Value.SetValue("1st");
			Assert.Equal("Easter", holiday.Name);
			Assert.Equal("NameMustStartWithLetter", PropertyValidatorBase.Message);
			Row(grid, "Name").Value.SetValue("Boxing");
			Assert.Equal("Boxing", holiday.Name);
			Assert.Equal("Easter", previous);
		}

		[Fact]
		public void DayIsShownOnlyWhileTheHolidayHasAMonth()
		{
			ComfortPropertyGrid grid = new ComfortPropertyGrid();
			grid.SelectedObject = new Holiday();
			Assert.Null(Row(grid, "Day"));
			// Single throws unless the grid shows exactly one ComboBox, the month's editor.
			// Choosing March through it adds the Day row.
			ComboBox month = Find<ComboBox>(grid).Single();
			month.SelectedIndex = month.Items.IndexOf("March");
			Assert.NotNull(Row(grid, "Day"));
			// Setting the month back to undefined through its row hides Day again.
			Row(grid, "MonthDisplay").Value.SetValue(Util.Month.undefined);
			Assert.Null(Row(grid, "Day"));
		}

		[Fact]
		public void DisplayedValuesNeededFillsTheListAndAChoiceSetsTheValue()
		{
			PhoneNumber phone = new PhoneNumber();
			ComfortPropertyGrid grid = new ComfortPropertyGrid();
			// Subscribed before SelectedObject is set, so the handler is in place when the rows
			// are built and the list is filled.
			grid.DisplayedValuesNeeded += (s, e) =>
			{
				if (e.PropertyEnum.Property.Name == "DisplayPhoneType")
					e.DisplayedValues = new object[] { "None", "Pager" };
			};
			grid.SelectedObject = phone;
			ComboBox list = Find<ComboBox>(grid).Single();
			Assert.Equal(new object[] { "None", "Pager" }, list.Items.Cast<object>());
			// Index 1 is "Pager", which ends up on the object as the PhoneType enum value.
			list.SelectedIndex = 1;
			Assert.Equal(PhoneNumber.PhoneType.Pager, phone.Type);
		}

		[Fact]
		public void AddResponseTakesTheFirstFreeNumberAndRefusesADuplicateName()
		{
			Configuration configuration = new Configuration();
			configuration.BytesPerResponse = 32;
			configuration.Responses = new List<Response>();
			Response hall = new Response();
			hall.Number = 1;
			hall.Name = "Hall";
			configuration.Responses.Add(hall);
			FormAddResponse form = new FormAddResponse(configuration);
			ComfortPropertyGrid grid = Find<ComfortPropertyGrid>(form).Single();
			// Number 1 is taken by Hall, so the form offers 2.
			Assert.Equal(2, form.GetResponse().Number);
			// The duplicate check ignores case: "hall" is refused against "Hall", and the name
			// stays empty.
			Row(grid, "Name").Value.SetValue("hall");
			Assert.Equal("", form.GetResponse().Name);
			Assert.Equal("DuplicateName", PropertyValidatorBase.Message);
			Row(grid, "Name").Value.SetValue("Kitchen");
			Assert.Equal("Kitchen", form.GetResponse().Name);
		}
	}
}
