/*
 * Runs a calendar editing form whose grid work is handed to the ICalendar in ActiveCalendar, while
 * the form fills the lookups and builds day edits. Once LoadComplete fires, the day types,
 * incidents and variants are loaded into combos and the day-type legend, and then the LoadData
 * hook runs. The user selects cells, picks a day type, incident, variant and notes, and Apply
 * writes one DayInfo to every selected cell. Accept runs Save, which first searches for days
 * lacking data and then saves the modified days; if any days lack data, a navigation panel steps
 * through them. Cancel and Refresh reload the calendar and drop unsaved edits, and CreateDefaults
 * writes the shared styling into static fields of FormattedFormTemplate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LiteControls.Forms;
using Shared;
using Utils;
using XPTable.Renderers;
using DrasaNix;
using DrasaNix.Enums;
using NorreTra.Idioma;
using static BD.IDB;
using CommonData.EnterpriseRepository;

namespace NorreTra
{
    public partial class CalendarBase : NakedInputForm
    {
        #region Public properties

        /// <summary>
        /// Every handler uses this without a null check, so it has to be assigned before
        /// LoadComplete fires whenever Template has a company id.
        /// </summary>
        public ICalendar ActiveCalendar { get; set; }
        /// <summary>
        /// Passed through unchanged as the WorkdayId of each DayInfo built by the Apply button;
        /// nothing else in this form reads it.
        /// </summary>
        public string WorkDay { get; set; }
        /// <summary>
        /// Sent as the VariantType of the Apply button's DayInfo, next to whatever variant key the
        /// combo yields.
        /// </summary>
        public CommonData.EnterpriseRepository.VariantType TypeVariant { get; set; }

        #endregion//Public properties

        #region Constructors

        /// <summary>
        /// Only builds the controls and wires their events; no calendar or lookup data is read
        /// until LoadComplete.
        /// </summary>
        public CalendarBase()
        {
            InitializeComponent();
        }

        #endregion //Constructors

        #region implementing NakedInputForm

        /// <summary>
        /// The base form's accept hook goes through the virtual Save, so a derived form that
        /// overrides Save changes what Accept does.
        /// </summary>
        public override void AcceptMethod()
        {
            Save();
        }

        /// <summary>
        /// Cancel undoes nothing cell by cell; it reloads the whole calendar, so every pending
        /// change is lost at once.
        /// </summary>
        public override void CancelMethod()
        {
            LoadCalendarData();
        }

        #endregion//implementing NakedInputForm

        #region Events

        /// <summary>
        /// Subscribed to LoadComplete in InitializeComponent, so it runs after the form and its
        /// controls exist, not in the constructor.
        /// </summary>
        private void frmCalendarBase_LoadComplete(object sender, EventArgs e)
        {
            // Without a company in Template the form stays empty: no lookups load and the calendar
            // data is never read.
            if(string.IsNullOrEmpty(Template.companyId)) return;

            // The save path and the Last button read Count on this list, so it must exist before
            // any save or navigation; an empty list means every day has data.
            if(ActiveCalendar.ListEmployeesDaysWithoutData == null)
                ActiveCalendar.ListEmployeesDaysWithoutData = new List<EmployeeDay>();

            // The loads short-circuit left to right, so if day types fail, incidents and variants
            // are not loaded at all; the error shown is whichever Err.Description the failing load
            // left behind, and LoadData is skipped.
            if (!LoadDayTypes() || !LoadUserEvents() || !LoadVariants())
            {
                // When this message shows, the combos can be partly filled, because each load
                // clears its own combo before it checks its result.
                MessageBox.Show(Err.Description, Application.ProductName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here skips LoadData, so a derived form's own lookups stay empty after
                // any failed load.
                return;
            }
            // Reached only when all three loads returned true; the base LoadData does nothing.
            LoadData();
        }

        /// <summary>
        /// Refresh follows the same path as Cancel and discards unsaved cell changes.
        /// </summary>
        private void m_cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadCalendarData();
        }

        /// <summary>
        /// Opens the incident dialog and stamps its event on each day of the chosen range.
        /// </summary>
        private void m_cmdGenerateCalendarEvents_Click(object sender, EventArgs e)
        {
            GenerateCalendarExtendedEvents();
        }

        /// <summary>
        /// Loads the stored data of the selected cells and, only on success, clears the selection.
        /// </summary>
        private void m_cmdClearDays_Click(object sender, EventArgs e)
        {
            // On failure the selection is kept and the error text left in Err.Description is
            // shown.
            if (ActiveCalendar.LoadSelectedCellCalendarData())
                ActiveCalendar.ClearSelection();
            else
            {
                MessageBox.Show(Err.Description, Application.ProductName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The day type key is passed as it is, but the incident and variant keys are trimmed; with
        /// no day type chosen (index -1), DayTypeId is whatever SelectedKey gives for an empty
        /// selection.
        /// </summary>
        private void m_cmdApplyChanges_Click(object sender, EventArgs e)
        {
            // Index 0 in the variant combo is treated as "no variant" and stored as an empty
            // string; WorkDay and TypeVariant come from the public properties, which a derived
            // form is expected to set.
            DayInfo dayInfo = new DayInfo
            {
                DayTypeId = m_cmbDayType.SelectedKey,
                EventId = m_cmbEvent.SelectedKey.Trim(),
                WorkdayId = WorkDay,
                VariantId = m_cmbVariant.SelectedIndex == 0 ? string.Empty : m_cmbVariant.SelectedKey.Trim(),
                VariantType = TypeVariant,
                Comments = m_txtNotes.Text
            };
            // The change applies to every selected cell, and then the selection is cleared so the
            // next edit does not reach the same days again.
            ActiveCalendar.ChangeDataCell(dayInfo);
            ActiveCalendar.ClearSelection();
        }

        /// <summary>
        /// Each navigation button moves the selection within the list of days lacking data and then
        /// resets the editors, rather than showing the values stored in the target cell.
        /// </summary>
        private void m_cmbFirst_Click(object sender, EventArgs e)
        {
            // Navigation indexes count positions in ListEmployeesDaysWithoutData, so 0 is the
            // first day that still lacks data.
            ActiveCalendar.SelectCell(0);
            // An empty DayInfo resets the editors: no incident, no variant, no day type, and the
            // notes box set to the empty DayInfo's comments.
            LoadDateOfDay(new DayInfo());
        }

        /// <summary>
        /// SelectPrevCell decides how to move at the start of the list; this handler does no bounds
        /// check of its own.
        /// </summary>
        private void m_cmbPrevious_Click(object sender, EventArgs e)
        {
            ActiveCalendar.SelectPrevCell();
            LoadDateOfDay(new DayInfo());
        }

        /// <summary>
        /// As with Previous, the limit at the end of the list is left to SelectNextCell.
        /// </summary>
        private void m_cmbNext_Click(object sender, EventArgs e)
        {
            ActiveCalendar.SelectNextCell();
            LoadDateOfDay(new DayInfo());
        }

        /// <summary>
        /// Jumps to the last day lacking data; with 5 such days it selects index 4.
        /// </summary>
        private void m_cmbLast_Click(object sender, EventArgs e)
        {
            // With an empty list, Count - 1 would be -1, so index 0 is used instead.
            if (ActiveCalendar.ListEmployeesDaysWithoutData.Count > 0)
            {
                // Count - 1 turns the list size into the zero-based index of its last entry.
                ActiveCalendar.SelectCell(ActiveCalendar.ListEmployeesDaysWithoutData.Count - 1);
            }else
            {
                ActiveCalendar.SelectCell(0);
            }
            // As in the other navigation handlers, the editors are reset to an empty DayInfo after
            // the jump.
            LoadDateOfDay(new DayInfo());
        }

        #endregion//Events

        #region Style

        /// <summary>
        /// These values are written to static fields of FormattedFormTemplate, so they change the
        /// shared styles seen by any form that reads them afterwards, not just this one.
        /// </summary>
        public override void CreateDefaults()
        {
            // Sets the defaults styles
            FormattedFormTemplate.m_editingControlFocusedBorderColor = Color.FromArgb(Convert.ToInt32(90), Convert.ToInt32(106), Convert.ToInt32(255));
            // The editing border uses the normal background colour, so an unfocused control shows
            // no visible border; only the focused colour stands out.
            FormattedFormTemplate.m_editingControlBorderColor = FormattedFormTemplate.m_colorNormalBackground;
            // Start and end are both white, so surfaces drawn with this gradient look flat white.
            FormattedFormTemplate.m_gradientStart = Color.White;
            FormattedFormTemplate.m_gradientEnding = Color.White;
            // With the grid and the border transparent, no table lines are drawn; the light grey
            // alternating rows are what separate the rows.
            FormattedFormTemplate.m_tableGridColor = Color.Transparent;
            FormattedFormTemplate.m_tableBorderColor = Color.Transparent;
            FormattedFormTemplate.m_alternatingRowColor = Color.LightGray;

            // Create all styles.
            CreateGroupStyles();
            // These builders read colours such as m_greenLight and m_font from
            // FormattedFormTemplate, which this method does not assign, so they use whatever those
            // fields already hold.
            CreateTextBoxStyles();
            CreateToolbarStyles();
            CreateComboBoxStyles();
            CreateHeaderRenderer();
            CreateDateTimePickerStyles();
            CreateCommandButtonStyles();
            CreateDateUpDownStyles();
        }

        /// <summary>
        /// Every state is a copy of one base style, made with the copy constructor, that changes
        /// only its border and text colours; for example, Focused has a light green border and dark
        /// green text.
        /// </summary>
        private void CreateComboBoxStyles()
        {
            // Border width, white background, font, grey text and diagonal gradient are shared by
            // all four combo states unless a state overrides them.
            StyleDropDownProperty styleBase = new StyleDropDownProperty
            {
                BorderWidth = 2,
                BackColor = Color.White,
                Font = FormattedFormTemplate.m_font,
                TextColor = Color.FromArgb(Convert.ToInt32(120), Convert.ToInt32(120), Convert.ToInt32(120)),
                GradientStyle = GradientStyle.Diagonal
            };

            // Normal state
            FormattedFormTemplate.m_comboBoxNormalState = new StyleDropDownProperty(styleBase)
            {
                BorderColor = Color.FromArgb(Convert.ToInt32(120), Convert.ToInt32(120), Convert.ToInt32(120))
            };

            // Focused
            FormattedFormTemplate.m_comboBoxFocusedState = new StyleDropDownProperty(styleBase)
            {
                BorderColor = FormattedFormTemplate.m_greenLight,
                TextColor = FormattedFormTemplate.m_greenDark,
            };

            // Disabled
            FormattedFormTemplate.m_comboBoxDisabledState = new StyleDropDownProperty(styleBase)
            {
                BorderColor = FormattedFormTemplate.m_greyDark,
                TextColor = FormattedFormTemplate.m_greyDark
            };

            // Error
            FormattedFormTemplate.m_comboBoxErrorState = new StyleDropDownProperty(styleBase)
            {
                BorderColor = FormattedFormTemplate.m_red,
                TextColor = FormattedFormTemplate.m_redDark
            };
        }

        /// <summary>
        /// The up-down buttons go from light green (normal) to medium (hover) to dark (click), each
        /// with a matching border; when disabled they use a grey fill with a darker grey border.
        /// </summary>
        private void CreateDateUpDownStyles()
        {
            FormattedFormTemplate.m_dateUpDownButtonClickStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal,
                    Color1 = FormattedFormTemplate.m_greenDark,
                },
                BorderColor = FormattedFormTemplate.m_greenDark,
            };

            FormattedFormTemplate.m_dateUpDownButtonOverStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal,
                    Color1 = FormattedFormTemplate.m_greenMedium,
                },
                BorderColor = FormattedFormTemplate.m_greenMedium,
            };

            FormattedFormTemplate.m_dateUpDownButtonNormalStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal,
                    Color1 = FormattedFormTemplate.m_greenLight,
                },
                BorderColor = FormattedFormTemplate.m_greenLight,
            };

            FormattedFormTemplate.m_dateUpDownButtonDisabledStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal,
                    Color1 = FormattedFormTemplate.m_grey,
                },
                BorderColor = FormattedFormTemplate.m_greyDark,
            };

            // The disabled field state sets no fill colour and uses a darker grey text (100) than
            // the normal and focused states (120).
            FormattedFormTemplate.m_dateUpDownDisabledState = new StyleDateUpDownProperty
            {
                BorderWidth = 2,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal,
                },
                BorderColor = FormattedFormTemplate.m_greyDark,
                Font = FormattedFormTemplate.m_font,
                TextColor = Color.FromArgb(Convert.ToInt32(100), Convert.ToInt32(100), Convert.ToInt32(100)),
            };

            FormattedFormTemplate.m_dateUpDownFocusedState = new StyleDateUpDownProperty
            {
                BorderWidth = 2,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal,
                    Color1 = Color.White,
                },
                BorderColor = FormattedFormTemplate.m_greenLight,
                Font = FormattedFormTemplate.m_font,
                TextColor = Color.FromArgb(Convert.ToInt32(120), Convert.ToInt32(120), Convert.ToInt32(120)),
            };

            FormattedFormTemplate.m_dateUpDownNormalState = new StyleDateUpDownProperty
            {
                BorderWidth = 2,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal,
                    Color1 = Color.White,
                },
                BorderColor = FormattedFormTemplate.m_colorNormalBackground,
                Font = FormattedFormTemplate.m_font,
                TextColor = Color.FromArgb(Convert.ToInt32(120), Convert.ToInt32(120), Convert.ToInt32(120)),
            };

            // The error state differs from normal only in its red border and dark red text.
            FormattedFormTemplate.m_dateUpDownErrorStyle = new StyleDateUpDownProperty
            {
                BorderWidth = 2,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal,
                    Color1 = Color.White,
                },
                BorderColor = FormattedFormTemplate.m_red,
                Font = FormattedFormTemplate.m_font,
                TextColor = FormattedFormTemplate.m_redDark,
            };
        }

        /// <summary>
        /// Built like the combo styles: one shared base, then one copy for each state with its own
        /// border and text colours.
        /// </summary>
        private static void CreateTextBoxStyles()
        {
            // The values shared by the text box states: border width 2, white background, the
            // template font, grey text and a diagonal gradient.
            StyleTextBoxProperty styleBase = new StyleTextBoxProperty
            {
                BorderWidth = 2,
                BackColor = Color.White,
                Font = FormattedFormTemplate.m_font,
                TextColor = Color.FromArgb(Convert.ToInt32(120), Convert.ToInt32(120), Convert.ToInt32(120)),
                GradientStyle = GradientStyle.Diagonal
            };

            // Normal state.
            FormattedFormTemplate.m_textBoxNormalState = new StyleTextBoxProperty(styleBase)
            {
                BorderColor = FormattedFormTemplate.m_colorNormalBackground,
                Font = FormattedFormTemplate.m_font
            };

            // Focused.
            FormattedFormTemplate.m_textBoxFocusedState = new StyleTextBoxProperty(styleBase)
            {
                BorderColor = FormattedFormTemplate.m_greenLight,
                TextColor = FormattedFormTemplate.m_greenDark,
            };

            // Disabled.
            FormattedFormTemplate.m_textBoxDisabledState = new StyleTextBoxProperty(styleBase)
            {
                BorderColor = FormattedFormTemplate.m_greyDark,
                TextColor = FormattedFormTemplate.m_greyDark
            };

            // Error.
            FormattedFormTemplate.m_textBoxErrorState = new StyleTextBoxProperty(styleBase)
            {
                BorderColor = FormattedFormTemplate.m_redDark,
                TextColor = FormattedFormTemplate.m_redDark
            };
        }

        /// <summary>
        /// Click uses dark green, hover and focus use medium green and enabled uses light green;
        /// disabled keeps the light green fill but uses grey text instead of white-smoke.
        /// </summary>
        private static void CreateCommandButtonStyles()
        {
            // Click.
            FormattedFormTemplate.m_buttonClickStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                TextColor = Color.WhiteSmoke,
                GradientInfo =
                {
                    Angle = 90,
                    Color1 = FormattedFormTemplate.m_greenDark,
                    Style =GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };

            // Disabled
            FormattedFormTemplate.m_buttonDisabledStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                TextColor = Color.FromArgb(Convert.ToInt32(100), Convert.ToInt32(100), Convert.ToInt32(100)),
                GradientInfo =
                {
                    Color1 = FormattedFormTemplate.m_greenLight,
                    Style = GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };

            // Over
            FormattedFormTemplate.m_buttonOverStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                TextColor = Color.WhiteSmoke,
                GradientInfo =
                {
                    Color1 = FormattedFormTemplate.m_greenMedium,
                    Style = GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };

            // Enabled
            FormattedFormTemplate.m_buttonEnabledStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                TextColor = Color.WhiteSmoke,
                GradientInfo =
                {
                    Color1 = FormattedFormTemplate.m_greenLight,
                    Style = GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };

            // Focused
            FormattedFormTemplate.m_buttonFocusedStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                TextColor = Color.WhiteSmoke,
                GradientInfo =
                {
                    Color1 = FormattedFormTemplate.m_greenMedium,
                    Style = GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };
        }

        /// <summary>
        /// In both renderers the start, end and back colours are the same, so the headers are flat;
        /// long captions are cut with an ellipsis.
        /// </summary>
        private static void CreateHeaderRenderer()
        {
            FormattedFormTemplate.m_headerRenderer = new GradientHeaderRenderer
            {
                Alignment = XPTable.Models.ColumnAlignment.Left,
                BackColor = Color.FromArgb(100, 100, 100),
                Bounds = new Rectangle(208, 1, 22, 28),
                EndColor = Color.FromArgb(100, 100, 100),
                Font = FormattedFormTemplate.m_font,
                ForeColor = Color.White,
                LineAlignment = XPTable.Models.RowAlignment.Center,
                PressedColor = Color.Empty,
                StartColor = Color.FromArgb(100, 100, 100),
                Trimming = StringTrimming.EllipsisCharacter
            };

            // The disabled header differs only by a lighter grey (180 against 100), matching the
            // disabled group header colour.
            FormattedFormTemplate.m_disabledHeaderRenderer = new GradientHeaderRenderer
            {
                Alignment = XPTable.Models.ColumnAlignment.Left,
                BackColor = Color.FromArgb(180, 180, 180),
                Bounds = new Rectangle(208, 1, 22, 28),
                EndColor = Color.FromArgb(180, 180, 180),
                Font = FormattedFormTemplate.m_font,
                ForeColor = Color.White,
                LineAlignment = XPTable.Models.RowAlignment.Center,
                PressedColor = Color.Empty,
                StartColor = Color.FromArgb(180, 180, 180),
                Trimming = StringTrimming.EllipsisCharacter
            };
        }

        /// <summary>
        /// The toolbar buttons use the same green steps as the command buttons, without text
        /// colours.
        /// </summary>
        private static void CreateToolbarStyles()
        {
            // Over
            FormattedFormTemplate.m_toolbarButtonOverStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                GradientInfo =
                {
                    Color1 = FormattedFormTemplate.m_greenMedium,
                    Style = GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };

            // Normal
            FormattedFormTemplate.m_toolbarButtonNormalStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                GradientInfo =
                {
                    Color1 = FormattedFormTemplate.m_greenLight,
                    Style = GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };

            // Disabled
            FormattedFormTemplate.m_toolbarButtonDisabledStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                BorderColor = Color.Black,
                GradientInfo =
                {
                    Color1 = FormattedFormTemplate.m_greenLight,
                    Style = GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };

            // Click
            FormattedFormTemplate.m_toolbarButtonClickStyle = new StyleButtonProperty
            {
                BorderWidth = 0,
                GradientInfo =
                {
                    Color1 = FormattedFormTemplate.m_greenDark,
                    Style = GradientStyle.Diagonal
                },
                Font = FormattedFormTemplate.m_font
            };

            // Both gradient colours are light green, so the toolbar background is a flat light
            // green that matches its border.
            FormattedFormTemplate.m_toolbarEnabledStyle = new StyleToolBarProperty
            {
                BorderColor = FormattedFormTemplate.m_greenLight,
                GradientInfo =
                {
                    Angle = 90,
                    Color1 = FormattedFormTemplate.m_greenLight,
                    Color2 = FormattedFormTemplate.m_greenLight,
                    Style = GradientStyle.Diagonal
                }
            };
        }

        /// <summary>
        /// Both group states copy one base that has no border and no separator; they differ in
        /// their body, header and text colours.
        /// </summary>
        private static void CreateGroupStyles()
        {
            // Only the gradient style is set here; each state fills in its own Color1 values.
            StyleGroupProperty styleBase = new StyleGroupProperty
            {
                BorderWidth = 0,
                ShowSeparator = false,
                Body =
                {
                    Style = GradientStyle.Diagonal,
                    
                },
                Header =
                {
                    Style = GradientStyle.Diagonal
                }
            };

            // Normal state.
            FormattedFormTemplate.m_groupNormalState = new StyleGroupProperty(styleBase)
            {
                Body =
                {
                    Color1 = Color.White
                },
                Header =
                {
                    Color1 = Color.FromArgb(100, 100, 100)
                },
                TextColor = Color.White
            };

            // Disabled state.
            FormattedFormTemplate.m_groupDisabledState = new StyleGroupProperty(styleBase)
            {
                Body =
                {
                    Color1 = Color.FromArgb(245, 245, 245)
                },
                Header =
                {
                    Color1 = Color.FromArgb(180, 180, 180)
                },
                TextColor = Color.FromArgb(120, 120, 120),
            };
        }

        /// <summary>
        /// Normal and focused differ only by their border colour; disabled has a light grey border
        /// and m_colorDisabledText text.
        /// </summary>
        private void CreateDateTimePickerStyles()
        {
            // Normal state.
            FormattedFormTemplate.m_dateTimePickerNormalState = new StyleDateTimePicker
            {
                BorderColor = FormattedFormTemplate.m_colorNormalBackground,
                Font = FormattedFormTemplate.m_font,
                TextColor = FormattedFormTemplate.m_colorNormalBackground,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal
                },
                BorderWidth = 2
            };

            // Focused state.
            FormattedFormTemplate.m_dateTimePickerFocusedState = new StyleDateTimePicker
            {
                BorderColor = FormattedFormTemplate.m_greenLight,
                Font = FormattedFormTemplate.m_font,
                TextColor = FormattedFormTemplate.m_colorNormalBackground,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal
                },
                BorderWidth = 2
            };

            // Disabled state.
            FormattedFormTemplate.m_dateTimePickerDisabledState = new StyleDateTimePicker
            {
                BorderColor = Color.LightGray,
                Font = FormattedFormTemplate.m_font,
                TextColor = FormattedFormTemplate.m_colorDisabledText,
                GradientInfo =
                {
                    Style = GradientStyle.Diagonal
                },
                BorderWidth = 2
            };
        }

        #endregion//Style

        #region Protected methods

        /// <summary>
        /// Click on the accept button. 
        /// </summary>
        protected virtual void Save()
        {
            // DoEvents lets the progress bar paint before the save blocks the UI thread; without
            // it the bar would only show after the save had finished.
            m_progressBar.Visible = true;
            // The bar is shown before ExecuteSave runs, so its visibility marks a save that is
            // still in progress.
            Application.DoEvents();
            // After a successful save, ListEmployeesDaysWithoutData holds the days found without
            // calendar data, and it decides which message is shown and whether navigation is
            // offered.
            if (ExecuteSave())
            {
                // An empty list after a successful save means nothing is left to visit.
                if (ActiveCalendar.ListEmployeesDaysWithoutData.Count == 0)
                {
                    // With no day to visit, the navigation buttons are hidden.
                    m_pnlNavigate.Hide();
                    MessageBox.Show(GeneralTexts.ConfigurationSaved, Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    m_pnlNavigate.Show();
                    // The navigation panel starts at the first day lacking data, which matches the
                    // index the First button uses.
                    ActiveCalendar.SelectCell(0);
                    MessageBox.Show(CalendarTexts.DayWithoutCalendar, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // After a failed save the navigation panel keeps whatever state it had before.
                MessageBox.Show(Err.Description, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The progress bar is hidden on both the success and failure paths, but an exception
            // thrown during the save would leave it visible.
            m_progressBar.Visible = false;
        }

        /// <summary>
        /// Execute save.
        /// </summary>
        /// <returns>True or false if success.</returns>
        protected virtual bool ExecuteSave()
        {
            // The search for days without data runs before the save, and a failed search stops the
            // save, so nothing is written when the list could not be built.
            bool success = ActiveCalendar.SearchCellsWithoutData();

            // The save runs only when the search succeeded; for example, if the search returns
            // false, SaveListDayInfoModificated is never called.
            if (success)
            {
                success = ActiveCalendar.SaveListDayInfoModificated();
            }
            // False from either step reaches Save, which then shows Err.Description.
            return success;
        }

        /// <summary>
        /// Load calendar data
        /// </summary>
        protected virtual void LoadCalendarData()
        {
            // The order matters: the grid, the selection and the pending modifications are all
            // dropped before reloading, so Cancel throws away unsaved edits rather than merging
            // them with fresh data.
            ActiveCalendar.Clear();
            ActiveCalendar.ClearSelection();
            ActiveCalendar.ClearListDayInfoModified();
            // If the load fails, the grid stays cleared and the pending edits stay dropped; only a
            // warning is shown.
            if (ActiveCalendar.LoadCalendarData())
            {
                // A fresh load invalidates any earlier list of days without data, so the
                // navigation panel is hidden until the next save fills it again.
                m_pnlNavigate.Hide();
            }
            else
            {
                // No se pudo cargar los datos del usuario
                MessageBox.Show(Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Apply the changes made and clear selection
        /// </summary>
        protected void ApplyChanges()
        {
            // Unlike the Apply button handler, this builds the day without WorkdayId or
            // VariantType and keeps the key of the variant at index 0 instead of mapping it to
            // empty.
            DayInfo dayInfo = new DayInfo
            {
                DayTypeId = m_cmbDayType.SelectedKey,
                EventId = m_cmbEvent.SelectedKey.Trim(),
                VariantId = m_cmbVariant.SelectedKey.Trim(),
                Comments = m_txtNotes.Text
            };
            // Like the Apply button, this writes to every selected cell and then clears the
            // selection.
            ActiveCalendar.ChangeDataCell(dayInfo);
            ActiveCalendar.ClearSelection();
        }

        /// <summary>
        /// Fills the form's own lookups once the day types, incidents and variants are loaded; the derived forms fill it.
        /// </summary>
        protected virtual void LoadData()
        {
        }

        /// <summary>
        /// Fills the variant combo; the derived forms fill it with their variants.
        /// </summary>
        protected virtual bool LoadVariants()
        {
            // The base returns true, so startup is not blocked even though the variant combo is
            // never filled here.
            return true;
        }

        /// <summary>
        /// Base implementation.
        /// </summary>
        /// <returns></returns>
        protected virtual bool LoadDayTypes()
        {
            // Both the combo and the calendar key legend are cleared before the result is checked,
            // so when the load fails both stay empty instead of keeping stale entries.
            bool loaded = FormattedFormTemplate.ComboManager.GetComboItems(out ImageComboItem[] items, NorreTra.Databases.ComboItems.DayType);
            m_cmbDayType.Clear();
            m_cdkCalendarKey.CalendarValues.Clear();
            // On failure both the combo and the legend are left empty.
            if (loaded)
            {
                m_cmbDayType.AddRange(items);
                foreach (var item in items)
                {
                    // The legend maps each day type key to its text; a repeated key from the
                    // lookup would make Dictionary.Add throw.
                    m_cdkCalendarKey.CalendarValues.Add(item.Key, item.Item);
                }
                // No day type is preselected, so a new edit does not quietly assign the first
                // type.
                m_cmbDayType.SelectedIndex = -1;
                // The legend label is refreshed once, after all the keys have been added.
                m_cdkCalendarKey.UpdateDayTypeLabel();
            }
            // The caller stops the load chain on false.
            return loaded;
        }

        /// <summary>
        /// Not virtual, unlike the day-type and variant loads, so a derived form cannot replace how
        /// the incident list is built.
        /// </summary>
        protected bool LoadUserEvents()
        {
            // The incident items come from the same combo manager as the day types, requested with
            // the IncidentCard lookup.
            bool loaded = FormattedFormTemplate.ComboManager.GetComboItems(out ImageComboItem[] items, NorreTra.Databases.ComboItems.IncidentCard);  
            m_cmbEvent.Clear();
            // The "none" entry is always added first, with a single-space key that Trim turns into
            // an empty EventId, so index 0 means "no incident" even when the lookup fails.
            m_cmbEvent.AddItem(NoneTexts.EventNone, @" ");
            // If the lookup fails, the combo holds only the "none" entry.
            if (loaded)
                m_cmbEvent.AddRange(items);
            // Index 0 is always the "none" entry added above, so a new edit starts with no
            // incident.
            m_cmbEvent.SelectedIndex = 0;
            // The result is returned after the combo is set, so the combo is usable even when this
            // returns false.
            return loaded;
        }

        /// <summary>
        /// Moves a DayInfo into the four editors; the navigation handlers call it with new
        /// DayInfo() to blank them.
        /// </summary>
        protected virtual void LoadDateOfDay(DayInfo cellInfo)
        {
            // Null, empty, "None" and "N" all count as "nothing assigned" and fall back to the
            // default entry rather than being searched for in the combo.
            if (!string.IsNullOrEmpty(cellInfo.EventId) && cellInfo.EventId != "None" && cellInfo.EventId != "N")
                m_cmbEvent.SelectItem(cellInfo.EventId);
            else
                m_cmbEvent.SelectedIndex = 0;

            // Same rule as for the incident, falling back to the first variant entry.
            if (!string.IsNullOrEmpty(cellInfo.VariantId) && cellInfo.VariantId != "None" && cellInfo.VariantId != "N")
                m_cmbVariant.SelectItem(cellInfo.VariantId);
            else
                m_cmbVariant.SelectedIndex = 0;

            // Unlike the other two combos, the day type falls back to -1, which matches the empty
            // selection that LoadDayTypes leaves.
            if (!string.IsNullOrEmpty(cellInfo.DayTypeId) && cellInfo.DayTypeId != "None" && cellInfo.DayTypeId != "N")
                m_cmbDayType.SelectItem(cellInfo.DayTypeId);
            else
                m_cmbDayType.SelectedIndex = -1;

            // The notes are copied as they are, with no check of the "None" or "N" kind.
            m_txtNotes.Text = cellInfo.Comments;
        }

        /// <summary>
        /// Builds a run of day changes from one dialog result instead of from the current
        /// selection.
        /// </summary>
        protected void GenerateCalendarExtendedEvents()
        {
            // The returned DateEvent gives the range, the EventId and the ApplyTo value used for
            // every day in the loop.
            DateEvent dateEvent = frmEmployeeIncident.Open();
            // Any earlier selection is dropped before the loop starts selecting cells by date.
            ActiveCalendar.ClearSelection();
            // Start is cut to midnight but Ending is compared with its time part, so the last day
            // is included whenever Ending is on or after its own midnight; for 1 to 3 March it
            // visits the 1st, 2nd and 3rd. Each day is addressed by a yyyyMMdd key, e.g. 20240301.
            for (DateTime index = dateEvent.Start.Date; index <= dateEvent.Ending; index = index.AddDays(1))
            {
                // ApplyTo is passed unchanged, so the calendar decides which parts of the day the
                // event affects.
                ActiveCalendar.SelectAndModifyCell(index.ToString("yyyyMMdd"), dateEvent.EventId, dateEvent.ApplyTo);
            }
            // The selection is cleared again because SelectAndModifyCell leaves the visited cells
            // selected.
            ActiveCalendar.ClearSelection();
        }
        #endregion//Protected methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Read only by Dispose, which disposes it only when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its first entry is always the "none" incident with a single-space key.
        /// </summary>
        protected LiteComboBox m_cmbEvent;
        protected System.Windows.Forms.Label m_lblIncident;
        /// <summary>
        /// The base form never fills this combo; LoadVariants is the place where a derived form
        /// does.
        /// </summary>
        protected LiteComboBox m_cmbVariant;
        /// <summary>
        /// Multiline with vertical scrolling and a 500-character limit; its text becomes
        /// DayInfo.Comments.
        /// </summary>
        protected LiteTextBox m_txtNotes;
        /// <summary>
        /// Its keys are also the keys of the day-type legend, as both are filled from the same
        /// lookup items.
        /// </summary>
        protected LiteComboBox m_cmbDayType;
        protected System.Windows.Forms.Label m_lblDayType;
        protected System.Windows.Forms.Label m_lblVariant;
        protected System.Windows.Forms.Label m_lblCalendarNotes;
        protected LiteButton m_cmdRefresh;
        protected LiteButton m_cmdGenerateCalendarEvents;
        protected LiteButton m_cmdApplyChanges;
        protected LiteButton m_cmdClearDays;
        protected LiteButton m_cmbLast;
        protected LiteButton m_cmbPrevious;
        protected LiteButton m_cmbFirst;
        protected LiteButton m_cmbNext;
        /// <summary>
        /// Visible only while Save is running.
        /// </summary>
        protected DrasaNix.ProgressBar m_progressBar;
        protected LiteGroup m_gbOptions;
        protected LiteGroup m_gbDayData;
        /// <summary>
        /// Shown only after a successful save that found days without data; a fresh load or a save
        /// with no such days hides it.
        /// </summary>
        protected System.Windows.Forms.Panel m_pnlNavigate;
        /// <summary>
        /// Its CalendarValues map each day type key to its text and are rebuilt on every
        /// LoadDayTypes.
        /// </summary>
        protected CalendarDayKey m_cdkCalendarKey;

        /// <summary>
        /// Standard form disposal: the component container first, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here; the controls are released through the base
            // form's disposal.
            if (disposing && components != null)
            {
                // Done only when called from Dispose(), not from a finalizer, since disposing is
                // false in that case.
                components.Dispose();
            }
            // Always runs, so the base form releases its own resources whatever the container
            // held.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes and texts come from the form's resources; layout is suspended while the controls
        /// are built and resumed at the end. Each SetChildIndex(…, 0) brings a control to the
        /// front, so the order below leaves m_cmdAccept on top, then m_cmdCancel, then the legend,
        /// and the options group at the back.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalendarBase));
            m_gbOptions = new LiteGroup();
            m_cmdRefresh = new LiteButton();
            m_gbDayData = new LiteGroup();
            m_cmdGenerateCalendarEvents = new LiteButton();
            m_cmbEvent = new LiteComboBox();
            m_lblIncident = new System.Windows.Forms.Label();
            m_cmbVariant = new LiteComboBox();
            m_txtNotes = new LiteTextBox();
            m_cmbDayType = new LiteComboBox();
            m_lblDayType = new System.Windows.Forms.Label();
            m_lblVariant = new System.Windows.Forms.Label();
            m_lblCalendarNotes = new System.Windows.Forms.Label();
            m_cmdApplyChanges = new LiteButton();
            m_cmdClearDays = new LiteButton();
            m_pnlNavigate = new System.Windows.Forms.Panel();
            m_cmbLast = new LiteButton();
            m_cmbPrevious = new LiteButton();
            m_cmbFirst = new LiteButton();
            m_cmbNext = new LiteButton();
            m_progressBar = new DrasaNix.ProgressBar();
            m_cdkCalendarKey = new CalendarDayKey();
            m_gbOptions.SuspendLayout();
            m_gbDayData.SuspendLayout();
            m_pnlNavigate.SuspendLayout();
            SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(m_cmdCancel, "m_cmdCancel");
            m_cmdCancel.Corners.BottomLeft = 3;
            m_cmdCancel.Corners.BottomRight = 3;
            m_cmdCancel.Corners.TopLeft = 3;
            m_cmdCancel.Corners.TopRight = 3;
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(m_cmdAccept, "m_cmdAccept");
            // 
            // m_gbOptions
            // 
            resources.ApplyResources(m_gbOptions, "m_gbOptions");
            m_gbOptions.BackColor = Color.Transparent;
            m_gbOptions.BackgroundTexture = (Image)resources.GetObject("m_gbOptions.BackgroundTexture");
            m_gbOptions.Controls.Add(m_cmdRefresh);
            m_gbOptions.HeaderPosition = HeaderPosition.Top;
            m_gbOptions.HeaderSize = 20;
            m_gbOptions.Icon = null;
            m_gbOptions.InvalidateStyles = false;
            m_gbOptions.Name = "m_gbOptions";
            m_gbOptions.StyleDisabled.Body.Angle = 90;
            m_gbOptions.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
            m_gbOptions.StyleDisabled.Body.Color2 = Color.White;
            m_gbOptions.StyleDisabled.Body.Style = GradientStyle.Diagonal;
            m_gbOptions.StyleDisabled.BorderColor = Color.Black;
            m_gbOptions.StyleDisabled.BorderWidth = 0;
            m_gbOptions.StyleDisabled.Header.Angle = 90;
            m_gbOptions.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
            m_gbOptions.StyleDisabled.Header.Color2 = Color.White;
            m_gbOptions.StyleDisabled.Header.Style = GradientStyle.Diagonal;
            m_gbOptions.StyleDisabled.ShowSeparator = false;
            m_gbOptions.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
            m_gbOptions.StyleNormal.Body.Angle = 90;
            m_gbOptions.StyleNormal.Body.Color1 = Color.White;
            m_gbOptions.StyleNormal.Body.Color2 = Color.White;
            m_gbOptions.StyleNormal.Body.Style = GradientStyle.Diagonal;
            m_gbOptions.StyleNormal.BorderColor = Color.Black;
            m_gbOptions.StyleNormal.BorderWidth = 0;
            m_gbOptions.StyleNormal.Header.Angle = 90;
            m_gbOptions.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
            m_gbOptions.StyleNormal.Header.Color2 = Color.White;
            m_gbOptions.StyleNormal.Header.Style = GradientStyle.Diagonal;
            m_gbOptions.StyleNormal.ShowSeparator = false;
            m_gbOptions.StyleNormal.TextColor = Color.White;
            m_gbOptions.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_cmdRefresh
            // 
            resources.ApplyResources(m_cmdRefresh, "m_cmdRefresh");
            m_cmdRefresh.BackgroundTexture = (Image)resources.GetObject("m_cmdRefresh.BackgroundTexture");
            m_cmdRefresh.Cursor = Cursors.Hand;
            m_cmdRefresh.DialogResult = DialogResult.None;
            m_cmdRefresh.DropDownLocation = new Point(0, 0);
            m_cmdRefresh.DropDownVisible = false;
            m_cmdRefresh.Icon = (Image)resources.GetObject("m_cmdRefresh.Icon");
            m_cmdRefresh.InvalidateStyles = false;
            m_cmdRefresh.Name = "m_cmdRefresh";
            m_cmdRefresh.TextAlign = ContentAlignment.MiddleCenter;
            m_cmdRefresh.Click += new EventHandler(m_cmdRefresh_Click);
            // 
            // m_gbDayData
            // 
            resources.ApplyResources(m_gbDayData, "m_gbDayData");
            m_gbDayData.BackColor = Color.Transparent;
            m_gbDayData.BackgroundTexture = (Image)resources.GetObject("m_gbDayData.BackgroundTexture");
            m_gbDayData.Controls.Add(m_cmdGenerateCalendarEvents);
            m_gbDayData.Controls.Add(m_cmbEvent);
            m_gbDayData.Controls.Add(m_lblIncident);
            m_gbDayData.Controls.Add(m_cmbVariant);
            m_gbDayData.Controls.Add(m_txtNotes);
            m_gbDayData.Controls.Add(m_cmbDayType);
            m_gbDayData.Controls.Add(m_lblDayType);
            m_gbDayData.Controls.Add(m_lblVariant);
            m_gbDayData.Controls.Add(m_lblCalendarNotes);
            m_gbDayData.Controls.Add(m_cmdApplyChanges);
            m_gbDayData.Controls.Add(m_cmdClearDays);
            m_gbDayData.HeaderPosition = HeaderPosition.Top;
            m_gbDayData.HeaderSize = 20;
            m_gbDayData.Icon = null;
            m_gbDayData.InvalidateStyles = false;
            m_gbDayData.Name = "m_gbDayData";
            m_gbDayData.StyleDisabled.Body.Angle = 90;
            m_gbDayData.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
            m_gbDayData.StyleDisabled.Body.Color2 = Color.White;
            m_gbDayData.StyleDisabled.Body.Style = GradientStyle.Diagonal;
            m_gbDayData.StyleDisabled.BorderColor = Color.Black;
            m_gbDayData.StyleDisabled.BorderWidth = 0;
            m_gbDayData.StyleDisabled.Header.Angle = 90;
            m_gbDayData.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
            m_gbDayData.StyleDisabled.Header.Color2 = Color.White;
            m_gbDayData.StyleDisabled.Header.Style = GradientStyle.Diagonal;
            m_gbDayData.StyleDisabled.ShowSeparator = false;
            m_gbDayData.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
            m_gbDayData.StyleNormal.Body.Angle = 90;
            m_gbDayData.StyleNormal.Body.Color1 = Color.White;
            m_gbDayData.StyleNormal.Body.Color2 = Color.White;
            m_gbDayData.StyleNormal.Body.Style = GradientStyle.Diagonal;
            m_gbDayData.StyleNormal.BorderColor = Color.Black;
            m_gbDayData.StyleNormal.BorderWidth = 0;
            m_gbDayData.StyleNormal.Header.Angle = 90;
            m_gbDayData.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
            m_gbDayData.StyleNormal.Header.Color2 = Color.White;
            m_gbDayData.StyleNormal.Header.Style = GradientStyle.Diagonal;
            m_gbDayData.StyleNormal.ShowSeparator = false;
            m_gbDayData.StyleNormal.TextColor = Color.White;
            m_gbDayData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_cmdGenerateCalendarEvents
            // 
            resources.ApplyResources(m_cmdGenerateCalendarEvents, "m_cmdGenerateCalendarEvents");
            m_cmdGenerateCalendarEvents.BackgroundTexture = (Image)resources.GetObject("m_cmdGenerateCalendarEvents.BackgroundTexture");
            m_cmdGenerateCalendarEvents.Cursor = Cursors.Hand;
            m_cmdGenerateCalendarEvents.DialogResult = DialogResult.None;
            m_cmdGenerateCalendarEvents.DropDownLocation = new Point(0, 0);
            m_cmdGenerateCalendarEvents.DropDownVisible = false;
            m_cmdGenerateCalendarEvents.Icon = (Image)resources.GetObject("m_cmdGenerateCalendarEvents.Icon");
            m_cmdGenerateCalendarEvents.InvalidateStyles = false;
            m_cmdGenerateCalendarEvents.Name = "m_cmdGenerateCalendarEvents";
            m_cmdGenerateCalendarEvents.TextAlign = ContentAlignment.MiddleCenter;
            m_cmdGenerateCalendarEvents.Click += new EventHandler(m_cmdGenerateCalendarEvents_Click);
            // 
            // m_cmbEvent
            // 
            resources.ApplyResources(m_cmbEvent, "m_cmbEvent");
            m_cmbEvent.DbField = null;
            m_cmbEvent.DroppedDown = false;
            m_cmbEvent.InvalidateStyles = false;
            m_cmbEvent.IsDbNullable = false;
            m_cmbEvent.MaxDropDownItems = 8;
            m_cmbEvent.Name = "m_cmbEvent";
            m_cmbEvent.SelectedIndex = -1;
            m_cmbEvent.SelectedItem = null;
            m_cmbEvent.StyleDisabled.BackColor = Color.White;
            m_cmbEvent.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
            m_cmbEvent.StyleDisabled.BorderWidth = 2;
            m_cmbEvent.StyleDisabled.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_cmbEvent.StyleDisabled.GradientStyle = GradientStyle.Diagonal;
            m_cmbEvent.StyleDisabled.TextColor = Color.FromArgb(180, 180, 180);
            m_cmbEvent.StyleError.BackColor = Color.White;
            m_cmbEvent.StyleError.BorderColor = Color.Black;
            m_cmbEvent.StyleError.BorderWidth = 1;
            m_cmbEvent.StyleError.Font = new Font("Microsoft Sans Serif", 8.25f);
            m_cmbEvent.StyleError.GradientStyle = GradientStyle.Horizontal;
            m_cmbEvent.StyleError.TextColor = Color.Black;
            m_cmbEvent.StyleFocused.BackColor = Color.White;
            m_cmbEvent.StyleFocused.BorderColor = Color.FromArgb(121, 188, 40);
            m_cmbEvent.StyleFocused.BorderWidth = 2;
            m_cmbEvent.StyleFocused.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_cmbEvent.StyleFocused.GradientStyle = GradientStyle.Diagonal;
            m_cmbEvent.StyleFocused.TextColor = Color.FromArgb(69, 106, 21);
            m_cmbEvent.StyleNormal.BackColor = Color.White;
            m_cmbEvent.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            m_cmbEvent.StyleNormal.BorderWidth = 2;
            m_cmbEvent.StyleNormal.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_cmbEvent.StyleNormal.GradientStyle = GradientStyle.Diagonal;
            m_cmbEvent.StyleNormal.TextColor = Color.FromArgb(120, 120, 120);
            // 
            // m_lblIncident
            // 
            resources.ApplyResources(m_lblIncident, "m_lblIncident");
            m_lblIncident.ForeColor = SystemColors.WindowText;
            m_lblIncident.Name = "m_lblIncident";
            // 
            // m_cmbVariant
            // 
            resources.ApplyResources(m_cmbVariant, "m_cmbVariant");
            m_cmbVariant.DbField = null;
            m_cmbVariant.DroppedDown = false;
            m_cmbVariant.InvalidateStyles = false;
            m_cmbVariant.IsDbNullable = false;
            m_cmbVariant.MaxDropDownItems = 8;
            m_cmbVariant.Name = "m_cmbVariant";
            m_cmbVariant.SelectedIndex = -1;
            m_cmbVariant.SelectedItem = null;
            // 
            // m_txtNotes
            // 
            m_txtNotes.AcceptsReturn = true;
            m_txtNotes.AcceptsTab = false;
            resources.ApplyResources(m_txtNotes, "m_txtNotes");
            m_txtNotes.DataType = TypeAllowed.Text;
            m_txtNotes.DbField = null;
            m_txtNotes.HideWhenDisabled = false;
            m_txtNotes.InvalidateStyles = false;
            m_txtNotes.IsDbNullable = false;
            m_txtNotes.MaxLength = 500;
            m_txtNotes.MultiLine = true;
            m_txtNotes.Name = "m_txtNotes";
            m_txtNotes.PasswordChar = '\0';
            m_txtNotes.ReadOnly = false;
            m_txtNotes.ScapeChar = '\'';
            m_txtNotes.ScrollBar = ScrollBars.Vertical;
            m_txtNotes.Separator = DecimalCharacter.Dot;
            m_txtNotes.StyleDisabled.BackColor = Color.White;
            m_txtNotes.StyleDisabled.BorderColor = Color.FromArgb(120, 0, 0);
            m_txtNotes.StyleDisabled.BorderWidth = 2;
            m_txtNotes.StyleDisabled.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_txtNotes.StyleDisabled.GradientStyle = GradientStyle.Diagonal;
            m_txtNotes.StyleDisabled.TextColor = Color.FromArgb(120, 0, 0);
            m_txtNotes.StyleError.BackColor = Color.White;
            m_txtNotes.StyleError.BorderColor = Color.Black;
            m_txtNotes.StyleError.BorderWidth = 2;
            m_txtNotes.StyleError.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_txtNotes.StyleError.GradientStyle = GradientStyle.Diagonal;
            m_txtNotes.StyleError.TextColor = Color.FromArgb(120, 120, 120);
            m_txtNotes.StyleFocused.BackColor = Color.White;
            m_txtNotes.StyleFocused.BorderColor = Color.FromArgb(121, 188, 40);
            m_txtNotes.StyleFocused.BorderWidth = 2;
            m_txtNotes.StyleFocused.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_txtNotes.StyleFocused.GradientStyle = GradientStyle.Diagonal;
            m_txtNotes.StyleFocused.TextColor = Color.FromArgb(69, 106, 21);
            m_txtNotes.StyleNormal.BackColor = Color.White;
            m_txtNotes.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
            m_txtNotes.StyleNormal.BorderWidth = 2;
            m_txtNotes.StyleNormal.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_txtNotes.StyleNormal.GradientStyle = GradientStyle.Diagonal;
            m_txtNotes.StyleNormal.TextColor = Color.FromArgb(120, 120, 120);
            // 
            // m_cmbDayType
            // 
            resources.ApplyResources(m_cmbDayType, "m_cmbDayType");
            m_cmbDayType.DbField = null;
            m_cmbDayType.DroppedDown = false;
            m_cmbDayType.InvalidateStyles = false;
            m_cmbDayType.IsDbNullable = false;
            m_cmbDayType.MaxDropDownItems = 8;
            m_cmbDayType.Name = "m_cmbDayType";
            m_cmbDayType.SelectedIndex = -1;
            m_cmbDayType.SelectedItem = null;
            // 
            // m_lblDayType
            // 
            resources.ApplyResources(m_lblDayType, "m_lblDayType");
            m_lblDayType.ForeColor = SystemColors.WindowText;
            m_lblDayType.Name = "m_lblDayType";
            // 
            // m_lblVariant
            // 
            resources.ApplyResources(m_lblVariant, "m_lblVariant");
            m_lblVariant.ForeColor = SystemColors.WindowText;
            m_lblVariant.Name = "m_lblVariant";
            // 
            // m_lblCalendarNotes
            // 
            resources.ApplyResources(m_lblCalendarNotes, "m_lblCalendarNotes");
            m_lblCalendarNotes.ForeColor = SystemColors.WindowText;
            m_lblCalendarNotes.Name = "m_lblCalendarNotes";
            // 
            // m_cmdApplyChanges
            // 
            resources.ApplyResources(m_cmdApplyChanges, "m_cmdApplyChanges");
            m_cmdApplyChanges.BackgroundTexture = (Image)resources.GetObject("m_cmdApplyChanges.BackgroundTexture");
            m_cmdApplyChanges.Cursor = Cursors.Hand;
            m_cmdApplyChanges.DialogResult = DialogResult.None;
            m_cmdApplyChanges.DropDownLocation = new Point(0, 0);
            m_cmdApplyChanges.DropDownVisible = false;
            m_cmdApplyChanges.Icon = Properties.Resources.Reload16;
            m_cmdApplyChanges.InvalidateStyles = false;
            m_cmdApplyChanges.Name = "m_cmdApplyChanges";
            m_cmdApplyChanges.TextAlign = ContentAlignment.MiddleCenter;
            m_cmdApplyChanges.Click += new EventHandler(m_cmdApplyChanges_Click);
            // 
            // m_cmdClearDays
            // 
            resources.ApplyResources(m_cmdClearDays, "m_cmdClearDays");
            m_cmdClearDays.BackgroundTexture = (Image)resources.GetObject("m_cmdClearDays.BackgroundTexture");
            m_cmdClearDays.Cursor = Cursors.Hand;
            m_cmdClearDays.DialogResult = DialogResult.None;
            m_cmdClearDays.DropDownLocation = new Point(0, 0);
            m_cmdClearDays.DropDownVisible = false;
            m_cmdClearDays.Icon = (Image)resources.GetObject("m_cmdClearDays.Icon");
            m_cmdClearDays.InvalidateStyles = false;
            m_cmdClearDays.Name = "m_cmdClearDays";
            m_cmdClearDays.TextAlign = ContentAlignment.MiddleCenter;
            m_cmdClearDays.Click += new EventHandler(m_cmdClearDays_Click);
            // 
            // m_pnlNavigate
            // 
            resources.ApplyResources(m_pnlNavigate, "m_pnlNavigate");
            m_pnlNavigate.BackColor = Color.Transparent;
            m_pnlNavigate.Controls.Add(m_cmbLast);
            m_pnlNavigate.Controls.Add(m_cmbPrevious);
            m_pnlNavigate.Controls.Add(m_cmbFirst);
            m_pnlNavigate.Controls.Add(m_cmbNext);
            m_pnlNavigate.Name = "m_pnlNavigate";
            // 
            // m_cmbLast
            // 
            resources.ApplyResources(m_cmbLast, "m_cmbLast");
            m_cmbLast.BackgroundTexture = (Image)resources.GetObject("m_cmbLast.BackgroundTexture");
            m_cmbLast.Cursor = Cursors.Hand;
            m_cmbLast.DialogResult = DialogResult.None;
            m_cmbLast.DropDownLocation = new Point(0, 0);
            m_cmbLast.DropDownVisible = false;
            m_cmbLast.Icon = Properties.Resources.RightFull16;
            m_cmbLast.InvalidateStyles = false;
            m_cmbLast.Name = "m_cmbLast";
            m_cmbLast.TextAlign = ContentAlignment.MiddleCenter;
            m_cmbLast.Click += new EventHandler(m_cmbLast_Click);
            // 
            // m_cmbPrevious
            // 
            resources.ApplyResources(m_cmbPrevious, "m_cmbPrevious");
            m_cmbPrevious.BackgroundTexture = (Image)resources.GetObject("m_cmbPrevious.BackgroundTexture");
            m_cmbPrevious.Cursor = Cursors.Hand;
            m_cmbPrevious.DialogResult = DialogResult.None;
            m_cmbPrevious.DropDownLocation = new Point(0, 0);
            m_cmbPrevious.DropDownVisible = false;
            m_cmbPrevious.Icon = Properties.Resources.Left16;
            m_cmbPrevious.InvalidateStyles = false;
            m_cmbPrevious.Name = "m_cmbPrevious";
            m_cmbPrevious.TextAlign = ContentAlignment.MiddleCenter;
            m_cmbPrevious.Click += new EventHandler(m_cmbPrevious_Click);
            // 
            // m_cmbFirst
            // 
            resources.ApplyResources(m_cmbFirst, "m_cmbFirst");
            m_cmbFirst.BackgroundTexture = (Image)resources.GetObject("m_cmbFirst.BackgroundTexture");
            m_cmbFirst.Cursor = Cursors.Hand;
            m_cmbFirst.DialogResult = DialogResult.None;
            m_cmbFirst.DropDownLocation = new Point(0, 0);
            m_cmbFirst.DropDownVisible = false;
            m_cmbFirst.Icon = Properties.Resources.LeftFull16;
            m_cmbFirst.InvalidateStyles = false;
            m_cmbFirst.Name = "m_cmbFirst";
            m_cmbFirst.TextAlign = ContentAlignment.MiddleCenter;
            m_cmbFirst.Click += new EventHandler(m_cmbFirst_Click);
            // 
            // m_cmbNext
            // 
            resources.ApplyResources(m_cmbNext, "m_cmbNext");
            m_cmbNext.BackgroundTexture = (Image)resources.GetObject("m_cmbNext.BackgroundTexture");
            m_cmbNext.Cursor = Cursors.Hand;
            m_cmbNext.DialogResult = DialogResult.None;
            m_cmbNext.DropDownLocation = new Point(0, 0);
            m_cmbNext.DropDownVisible = false;
            m_cmbNext.Icon = Properties.Resources.Right16;
            m_cmbNext.InvalidateStyles = false;
            m_cmbNext.Name = "m_cmbNext";
            m_cmbNext.TextAlign = ContentAlignment.MiddleCenter;
            m_cmbNext.Click += new EventHandler(m_cmbNext_Click);
            // 
            // m_progressBar
            // 
            resources.ApplyResources(m_progressBar, "m_progressBar");
            m_progressBar.BackColor = Color.Transparent;
            m_progressBar.Name = "m_progressBar";
            // 
            // m_cdkCalendarKey
            // 
            resources.ApplyResources(m_cdkCalendarKey, "m_cdkCalendarKey");
            m_cdkCalendarKey.BackColor = Color.Transparent;
            m_cdkCalendarKey.BackgroundTextureGroup = null;
            m_cdkCalendarKey.CalendarValues = (Dictionary<string, string>)resources.GetObject("m_cdkCalendarKey.CalendarValues");
            m_cdkCalendarKey.Name = "m_cdkCalendarKey";
            m_cdkCalendarKey.StyleGroupDisabled = (StyleGroupProperty)resources.GetObject("m_cdkCalendarKey.StyleGroupDisabled");
            m_cdkCalendarKey.StyleGroupNormal = (StyleGroupProperty)resources.GetObject("m_cdkCalendarKey.StyleGroupNormal");
            // 
            // CalendarBase
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(m_cdkCalendarKey);
            Controls.Add(m_progressBar);
            Controls.Add(m_pnlNavigate);
            Controls.Add(m_gbDayData);
            Controls.Add(m_gbOptions);
            Name = "CalendarBase";
            LoadComplete += new OnLoadComplete(frmCalendarBase_LoadComplete);
            Controls.SetChildIndex(m_gbOptions, 0);
            Controls.SetChildIndex(m_gbDayData, 0);
            Controls.SetChildIndex(m_pnlNavigate, 0);
            Controls.SetChildIndex(m_progressBar, 0);
            Controls.SetChildIndex(m_cdkCalendarKey, 0);
            Controls.SetChildIndex(m_cmdCancel, 0);
            Controls.SetChildIndex(m_cmdAccept, 0);
            m_gbOptions.ResumeLayout(false);
            m_gbDayData.ResumeLayout(false);
            m_gbDayData.PerformLayout();
            m_pnlNavigate.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
