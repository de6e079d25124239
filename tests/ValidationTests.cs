/*
 * Checks CTools' ID-number validation on 18- and 15-digit inputs, along with its phone-number
 * check and its masking helper.
 */
using Xunit;

// Input validation (GB11643-1999 ID numbers, phone numbers).
public class ValidationTests
{
	/// <summary>
	/// Each failing row differs from a passing one in the single field its comment names.
	/// </summary>
	[Theory]
	[InlineData("11010519491231002X", true)]
	[InlineData("440301199001011234", true)]
	[InlineData("440301199001011235", false)]   // check digit
	[InlineData("990301199001011234", false)]   // region
	[InlineData("440301199013011234", false)]   // birth date
	[InlineData("110105120131002", true)]       // 15 digits
	[InlineData("110105900307123", true)]
	[InlineData("110105121331002", false)]      // 15 digits, month 13
	[InlineData("1101054912310", false)]        // length
	public void IdCardNumbersAreChecked(string id, bool valid)
	{
		Assert.Equal(valid, CTools.CheckIDCard(id));
	}

	[Fact]
	public void PhoneNumbersAndMasking()
	{
		Assert.True(CTools.isRightPhoneNumber("13800138000"));
		// Differs from the accepted number only in its second digit.
		Assert.False(CTools.isRightPhoneNumber("12800138000"));
		// Keeps the first six characters and the last one and stars the 11 between, so the length
		// stays 18.
		Assert.Equal("440301***********4", CTools.ReplaceWord("440301199001011234"));
	}
}
