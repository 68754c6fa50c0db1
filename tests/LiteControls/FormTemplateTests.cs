/*
 * Checks that a template form replaces [departmentLabel] with the configured label in its
 * controls' text and in its own caption. The replacement happens both when a control is added and
 * when its text changes later. The labels live in static Template fields, so the test saves them,
 * sets its own values and restores them in finally for the tests that follow.
 */
using System;
using System.Windows.Forms;
using DrasaNix;
using LiteControls.Forms;
using Xunit;

namespace Tests.LiteControls
{
    /// <summary>
    /// What every form of the program gets from its template: captions naming the company's
    /// department and center labels.
    /// </summary>
    [Collection("Windows Forms")]
    public class FormTemplateTests
    {
        private class PlainForm : FormattedFormTemplate
        {
            /// <summary>
            /// Fills the shared styles before the template builds anything that styles a control.
            /// </summary>
            public override void CreateDefaults() { FormStyles.Ensure(); }
        }

        [Fact]
        public void CaptionsNameTheCompanysLabelsButTypedValuesStayAsTheyAre()
        {
            string department = Template.departmentLabel, center = Template.centerLabel;
            Template.departmentLabel = "Section";
            // No centre label chosen (an earlier test's company may have set one).
            Template.centerLabel = string.Empty;
            try
            {
                using (var form = new PlainForm())
                {
                    var label = new Label { Text = "[departmentLabel] list" };
                    var box = new LiteCheckBox { Text = "[departmentLabel]" };
                    form.Controls.Add(label);
                    form.Controls.Add(box);
                    Assert.Equal("Section list", label.Text);
                    // The check box keeps the placeholder exactly as typed, so its text is not
                    // replaced.
                    Assert.Equal("[departmentLabel]", box.Text);

                    label.Text = "All [departmentLabel]s";
                    Assert.Equal("All Sections", label.Text);
                    // With an empty centre label, that placeholder stays in the caption unchanged.
                    form.Text = "[departmentLabel] and [centerLabel]";
                    Assert.Equal("Section and [centerLabel]", form.Text);
                }
            }
            finally
            {
                Template.departmentLabel = department;
                Template.centerLabel = center;
            }
        }
    }
}
