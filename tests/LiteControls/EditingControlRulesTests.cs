/*
 * Checks how each editing control turns a stored text into its value through SetValue, gives it
 * back through GetValue, and reports problems through Error and CheckErrors. Config wraps every
 * stored text in a GroupConfiguration, so the controls read it as they would read a saved field.
 * CheckErrors returns true when the control passes and false when it fails, as the paired required
 * and optional cases show.
 */
using System;
using CommonData.Class;
using DrasaNix;
using Xunit;

namespace Tests.LiteControls
{
    /// <summary>
    /// The rules by which the editing controls load a stored value, check it and give it back to
    /// be saved.
    /// </summary>
    [Collection("Windows Forms")]
    public class EditingControlRulesTests
    {
        /// <summary>
        /// Wraps one stored text under the field name Field, with null as the first argument in
        /// every test here.
        /// </summary>
        private static BaseConfiguration Config(string value)
        {
            return GroupConfiguration.Create(null, "Field", value);
        }

        [Fact]
        public void TimeSpanBoxStoresMinutesOrSecondsAndReadsZeroAsEmptyWhenNullable()
        {
            // SaveMinutes reads 90 as 1 h 30 min and writes it back as the same count of minutes.
            var box = new LiteTimeSpanUpDown { TimeSpanSaveMethod = TimeSpanSaveMethod.SaveMinutes, IsNullable = true };
            box.SetValue(Config("90"));
            Assert.Equal(new TimeSpan(1, 30, 0), box.Value);
            Assert.Equal("90", box.GetValue());

            // Seconds reads 3725 as 3600 + 120 + 5, that is 1:02:05.
            box.TimeSpanSaveMethod = TimeSpanSaveMethod.Seconds;
            box.SetValue(Config("3725"));
            Assert.Equal(new TimeSpan(1, 2, 5), box.Value);
            Assert.Equal("3725", box.GetValue());

            // With both nullable flags set, a stored 0 loads as empty. GetValue still returns "0",
            // so saving gives back the stored text unchanged.
            box.IsDbNullable = true;
            box.SetValue(Config("0"));
            Assert.True(box.IsNull);
            Assert.Equal("0", box.GetValue());
        }

        [Fact]
        public void TimeSpanBoxReadsHourTextAndRejectsWhatIsNoTimeOfDay()
        {
            // SaveHourAndMinutes reads the text as hhmm, so 0830 is 8:30.
            var box = new LiteTimeSpanUpDown { TimeSpanSaveMethod = TimeSpanSaveMethod.SaveHourAndMinutes };
            box.SetValue(Config("0830"));
            Assert.Equal(new TimeSpan(8, 30, 0), box.Value);
            Assert.Equal("0830", box.GetValue());
            Assert.False(box.Error);

            // 2575 has hour 25 and minute 75. It sets Error and keeps the previous 8:30 in place.
            box.SetValue(Config("2575"));
            Assert.True(box.Error);
            Assert.Equal(new TimeSpan(8, 30, 0), box.Value);

            // HourFrac adds seconds to the text as hhmmss, so 073015 is 7:30:15.
            var seconds = new LiteTimeSpanUpDown { TimeSpanSaveMethod = TimeSpanSaveMethod.HourFrac };
            seconds.SetValue(Config("073015"));
            Assert.Equal(new TimeSpan(7, 30, 15), seconds.Value);
            Assert.Equal("073015", seconds.GetValue());
        }

        [Fact]
        public void RequiredTimeSpanBoxLeftEmptyIsAnError()
        {
            var box = new LiteTimeSpanUpDown { TimeSpanSaveMethod = TimeSpanSaveMethod.SaveHourAndMinutes };
            // An empty text on a box that is not nullable is marked as an error.
            box.SetValue(Config(""));
            Assert.True(box.Error);

            // IsNullable alone lets the empty text load as null, but CheckErrors still fails. It
            // passes only once IsDbNullable is also set and the error is cleared.
            var nullable = new LiteTimeSpanUpDown { IsNullable = true, TimeSpanSaveMethod = TimeSpanSaveMethod.SaveHourAndMinutes };
            nullable.SetValue(Config(""));
            Assert.True(nullable.IsNull);
            Assert.Equal(string.Empty, nullable.GetValue());
            Assert.False(nullable.CheckErrors());
            nullable.IsDbNullable = true;
            nullable.ClearError();
            Assert.True(nullable.CheckErrors());
        }

        [Fact]
        public void ComboFindsItsItemByKeyAsTextOrAsNumber()
        {
            var combo = new LiteComboBox();
            combo.AddItem("Normal", "1");
            combo.AddItem("Holiday", "7");
            // This key differs from "7" only as text.
            combo.AddItem("Seven", "07");

            // With the default key type the key is matched as text, so 07 selects the third item.
            combo.SetValue(Config("07"));
            Assert.Equal("07", combo.GetValue());

            // With KeyType.Integer, 07 is compared as the number 7 and selects Holiday, the first
            // item with that value. GetValue then returns that item's own key, 7.
            combo.KeyType = KeyType.Integer;
            combo.SetValue(Config("07"));
            Assert.Equal("7", combo.GetValue());
            Assert.Equal("Holiday", combo.Text);
        }

        [Fact]
        public void RequiredComboWithNothingSelectedFailsItsCheck()
        {
            var combo = new LiteComboBox();
            combo.AddItem("Normal", "1");
            // AddItem selects nothing, so a required combo fails its check.
            Assert.False(combo.CheckErrors());

            var optional = new LiteComboBox { IsDbNullable = true };
            optional.AddItem("Normal", "1");
            // IsDbNullable lets the same empty selection pass.
            Assert.True(optional.CheckErrors());
        }

        [Fact]
        public void DatePickerMarksAnInvalidStoredDateInsteadOfFailing()
        {
            var picker = new LiteDateTimePicker { IsNullable = true, IsDbNullable = true };
            // Stored dates are read as yyyyMMdd.
            picker.SetValue(Config("20260228"));
            Assert.Equal(new DateTime(2026, 2, 28), picker.Value.Date);
            Assert.True(picker.CheckErrors());

            // 30 February does not exist. The picker keeps its previous date and fails its check
            // instead of throwing.
            picker.SetValue(Config("20260230"));
            Assert.False(picker.CheckErrors());
            Assert.Equal(new DateTime(2026, 2, 28), picker.Value.Date);

            var empty = new LiteDateTimePicker { IsNullable = true, IsDbNullable = true };
            // An empty text loads as null and is given back as an empty string.
            empty.SetValue(Config(""));
            Assert.True(empty.IsNull);
            Assert.Equal(string.Empty, empty.GetValue());
        }

        [Fact]
        public void RadioGroupKeepsItsChoiceWhenTheStoredKeyIsUnknown()
        {
            var group = new RadioButtonGroup();
            var daily = new System.Windows.Forms.RadioButton();
            var weekly = new System.Windows.Forms.RadioButton();
            // Each button is both added to the group's Controls and registered with its key
            // through AddRadioButton.
            group.Controls.Add(daily);
            group.Controls.Add(weekly);
            group.AddRadioButton(0, daily);
            group.AddRadioButton(1, weekly);

            group.SetValue(Config("1"));
            Assert.Equal("1", group.GetValue());
            // Key 1 selected weekly. The unknown key 5 leaves that choice in place, so GetValue
            // still gives 1.
            group.SetValue(Config("5"));
            Assert.Equal("1", group.GetValue());
        }
    }
}
