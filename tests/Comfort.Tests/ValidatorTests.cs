/*
 * Checks the name, duplicate-name and text-length validators directly through Check. Each refusal
 * leaves its reason in the static PropertyValidatorBase.Message, which is read right after it.
 */
using Comfort;
using VisualHint.SmartPropertyGrid;
using Xunit;

namespace Comfort.Tests
{
	public class ValidatorTests
	{
		[Fact]
		public void NameMustStartWithLetterHoldOnlyNameCharactersAndFit16()
		{
			PropertyValidatorName validator = new PropertyValidatorName();
			// Letters, digits, underscore and hyphen pass; a leading digit, a space, 17 characters
			// or an empty string fail.
			Assert.True(validator.Check("Hall_2-a", false));
			Assert.False(validator.Check("2Hall", false));
			Assert.Equal("NameMustStartWithLetter", PropertyValidatorBase.Message);
			Assert.False(validator.Check("Hall way", false));
			Assert.Equal("NameInvalidCharacter", PropertyValidatorBase.Message);
			Assert.False(validator.Check("Abcdefghijklmnopq", false));
			Assert.False(validator.Check("", false));
		}

		[Fact]
		public void DuplicateNameIsRefusedButTheEditedItemKeepsItsOwn()
		{
			Zone hall = new Zone();
			hall.Number = 1;
			hall.Name = "Hall";
			Zone door = new Zone();
			door.Number = 2;
			door.Name = "Door";
			Zone[] zones = { hall, door };
			// Editing item 2, "hall" clashes with item 1's "Hall" despite the case. Editing item 1
			// itself, its own name passes.
			Assert.False(new PropertyValidatorNameDup(null, zones, 2).Check("hall", false));
			Assert.Equal("DuplicateName", PropertyValidatorBase.Message);
			Assert.True(new PropertyValidatorNameDup(null, zones, 1).Check("Hall", false));
		}

		[Fact]
		public void TextLongerThanTheMaximumIsRefused()
		{
			// The limit is inclusive: 4 characters pass and 5 fail.
			PropertyValidatorTextLength validator = new PropertyValidatorTextLength(4);
			Assert.True(validator.Check("abcd", false));
			Assert.False(validator.Check("abcde", false));
		}
	}
}
