/*
 * Checks the TextMesh Pro digit and phone-number validators and the dropdown sample. Validate
 * edits the text and position through ref and returns the accepted character, or '\0' for a
 * rejected one.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class InputTests : SceneTest
{
    [Fact]
    public void DigitValidatorAppendsDigitsAndRejectsTheRest()
    {
        TMP_DigitValidator validator = new TMP_DigitValidator();
        string text = "12";
        int pos = 0;
        Assert.Equal('3', validator.Validate(ref text, ref pos, '3'));
        Assert.Equal("123", text);
        // The digit is appended to the end of "12" even though pos was 0, and pos moves by one.
        Assert.Equal(1, pos);
        Assert.Equal('\0', validator.Validate(ref text, ref pos, 'a'));
        Assert.Equal("123", text);
    }

    [Fact]
    public void PhoneNumberValidatorFormatsDigitsRepairsSeparatorsAndStopsAtFourteen()
    {
        TMP_PhoneNumberValidator validator = new TMP_PhoneNumberValidator();
        string text = "";
        int pos = 0;
        foreach (char digit in "5551234567")
            validator.Validate(ref text, ref pos, digit);
        // Ten digits become "(555) 123-4567". At 14 characters the text is full, so '8' is
        // returned but not added.
        Assert.Equal("(555) 123-4567", text);
        Assert.Equal(14, pos);
        Assert.Equal('8', validator.Validate(ref text, ref pos, '8'));
        Assert.Equal("(555) 123-4567", text);
        Assert.Equal('\0', validator.Validate(ref text, ref pos, 'x'));

        // A missing separator is inserted before the digit: "(555" plus 1 becomes "(555) 1".
        text = "(555";
        validator.Validate(ref text, ref pos, '1');
        Assert.Equal("(555) 1", text);
        text = "(555) 123";
        validator.Validate(ref text, ref pos, '4');
        Assert.Equal("(555) 123-4", text);
    }

    [Fact]
    public void DropdownSampleShowsBothValuesOrAnErrorWithoutASelection()
    {
        DropdownSample sample = null;
        TextMeshProUGUI text = null;
        TMP_Dropdown plain = null, withPlaceholder = null;
        Host.Boot(() =>
        {
            text = Make<TextMeshProUGUI>();
            plain = Make<TMP_Dropdown>();
            withPlaceholder = Make<TMP_Dropdown>();
            sample = Make<DropdownSample>();
            Host.Fill(sample, "text", text, "dropdownWithoutPlaceholder", plain, "dropdownWithPlaceholder", withPlaceholder);
        });
        plain.value = 1;
        withPlaceholder.value = 2;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n1 - 2", text.text);
        // A value of -1 on the placeholder dropdown counts as no selection and produces the error
        // text.
        withPlaceholder.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
    }
}
