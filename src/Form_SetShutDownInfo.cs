/*
 * Edits one scheduled shutdown or restart plan in a modal dialog. Load copies the assigned
 * ShutDown object into the controls. The check box handlers keep the "all" box and the seven day
 * boxes in step. The date pickers keep start no later than stop and, for ranges under a week,
 * enable only the weekdays the range covers. On OK the controls are read back into a new
 * ShutDownObj that replaces ShutDown, or the dialog stays open, and FormClosing lets the form
 * close only with Cancel or OK. Localized texts come from a static table filled by UpdateLanguage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using Nova.Resource.Language;
using Nova.Windows.Forms;
using System.Collections;
using Nova.Drawing;

namespace GallaRex
{
    public partial class Form_SetShutDownInfo : Office2007Form
    {
        /// <summary>
        /// Static, so it is shared by every instance of the form: UpdateLanguage fills it and
        /// GetLangControlText reads it for the combo entries and message boxes.
        /// </summary>
        private static Hashtable s_LangHashTable = new Hashtable();

        /// <summary>
        /// Holds the plan to show when the form loads and, after OK, the plan built from the
        /// controls. It stays unchanged when the dialog is cancelled or left open.
        /// </summary>
        private ShutDownObj _shutDown;

        public ShutDownObj ShutDown
        {
            get { return _shutDown; }
            set { _shutDown = value; }
        }

        public Form_SetShutDownInfo()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the "Form_SetShutDownInfo" section of the current language file to this form's
        /// controls and loads the "Form_SetShutDownInfo_Info" section into the shared table. Load
        /// reads that table for the combo entries, so calling this after Load leaves those entries
        /// in their default text.
        /// </summary>
        public void UpdateLanguage()
        {
            string langFilePath = FormMain.LangFilePath;
            MultiLanguageUtils.UpdateLanguage(langFilePath, "Form_SetShutDownInfo", this);
            MultiLanguageUtils.ReadLanguageResource(langFilePath, "Form_SetShutDownInfo_Info", ref s_LangHashTable);
        }

        /// <summary>
        /// The key is looked up in lower case, so entries match only when they are stored under a
        /// lower-case key. A missing key returns defaultText; for example, "PowerOn" falls back to
        /// "开机" when the table has no "poweron" entry. A null name throws on ToLower.
        /// </summary>
        public static string GetLangControlText(string name, string defaultText)
        {
            if (s_LangHashTable != null && s_LangHashTable.Contains(name.ToLower()))
            {
                return s_LangHashTable[name.ToLower()] as string;
            }
            else
            {
                return defaultText;
            }
        }

        /// <summary>
        /// 更改对应控件字体
        /// </summary>
        public void UpdateFont(System.Drawing.Font curFont)
        {
            FontAdjuster.UpdateCtrlFont(this, curFont, AutoScaleMode.None);
        }

        private void Form_SetDataTimes_Load(object sender, EventArgs e)
        {

            // The item order is the contract with button_OK_Click: index 0 is shutdown, 1 is
            // restart and 2 is power-on.
            comboBoxOperStyle.Items.Clear();
            comboBoxOperStyle.Items.Add(GetLangControlText("ShutDown", "关机"));
            comboBoxOperStyle.Items.Add(GetLangControlText("ReSet", "重启"));
            comboBoxOperStyle.Items.Add(GetLangControlText("PowerOn", "开机"));
            comboBoxOperStyle.SelectedIndex = 0;
            // With no plan assigned, the designer defaults stay in place: every day is ticked and
            // a specific date range is enabled.
            if (_shutDown != null)
            {
                // Each untick runs that day's handler, which also unticks "all". The boxes
                // therefore start from a clear week before the saved days are applied.
                checkBoxMonday.Checked = false;
                checkBoxTuesday.Checked = false;
                checkBoxWednesday.Checked = false;
                checkBoxThursday.Checked = false;
                checkBoxFriday.Checked = false;
                checkBoxSaturday.Checked = false;
                checkBoxSunday.Checked = false;
                // This far-future end date is what button_OK_Click stores for a plan with no date
                // range. Unticking checkBoxDate disables both pickers through
                // checkBoxDate_CheckedChanged.
                if (_shutDown.PlanEndDate == "9998-12-31")
                {
                    checkBoxDate.Checked = false;
                }
                if (_shutDown.PlanStyle == PlanType.ShutDown)
                {                    
                    comboBoxOperStyle.SelectedIndex = 0;
                }
                else if (_shutDown.PlanStyle == PlanType.ReStart)
                {                   
                    comboBoxOperStyle.SelectedIndex = 1;
                }
                else
                {                  
                    // Any PlanStyle other than ShutDown or ReStart is shown as power-on.
                    comboBoxOperStyle.SelectedIndex = 2;
                }
                // Setting Text parses the stored yyyy-MM-dd string and raises ValueChanged, so the
                // pickers are clamped into order and CheckWeekDay runs. The start is set first, so
                // a later start pulls the stop date up before the stored stop value is applied.
                dateTimePickerStartDate.Text = _shutDown.PlanBeginDate;
                dateTimePickerStopDate.Text = _shutDown.PlanEndDate;

                // A list of seven entries is shown as the whole week.
                {
                    // Only the count is tested, so any seven entries tick every day through
                    // checkBoxWeekAll_CheckedChanged. Otherwise each entry must match an English
                    // day name exactly. Unknown or empty entries tick nothing, such as the single
                    // empty entry that an empty PlanDay splits into.
                    string[] planDays = _shutDown.PlanDay.Split(new char[] { ',' });
                    if (planDays.Length == 7)
                    {
                        checkBoxWeekAll.Checked = true;
                    }
                    else
                    {
                        for (int i = 0; i < planDays.Length; i++)
                        {
                            switch (planDays[i])
                            {
                                case "Monday":
                                    checkBoxMonday.Checked = true;
                                    break;
                                case "Tuesday":
                                    checkBoxTuesday.Checked = true;
                                    break;
                                case "Wednesday":
                                    checkBoxWednesday.Checked = true;
                                    break;
                                case "Thursday":
                                    checkBoxThursday.Checked = true;
                                    break;
                                case "Friday":
                                    checkBoxFriday.Checked = true;
                                    break;
                                case "Saturday":
                                    checkBoxSaturday.Checked = true;
                                    break;
                                case "Sunday":
                                    checkBoxSunday.Checked = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                // The stored time string is parsed into the HH:mm:ss up-down picker.
                dateTimePickerEndTime.Text = _shutDown.PlanTime;
            }
            // Runs even without a plan, so the Enabled state of the day boxes matches the initial
            // date range.
            CheckWeekDay();
        }

        /// <summary>
        /// 每周有效天数“全部”选项，处理事件
        /// </summary>
        private void checkBoxWeekAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking propagates here; unticking "all" by hand is handled in its Click.
            if (checkBoxWeekAll.Checked == true)
            {
                checkBoxMonday.Checked = true;
                checkBoxTuesday.Checked = true;
                checkBoxWednesday.Checked = true;
                checkBoxThursday.Checked = true;
                checkBoxFriday.Checked = true;
                checkBoxSaturday.Checked = true;
                checkBoxSunday.Checked = true;
            }
        }

        /// <summary>
        /// Only ever ticks "all". It never unticks it and ignores whether the day boxes are
        /// enabled.
        /// </summary>
        private void IsCheckcheckBoxWeekAll()
        {
            if ((checkBoxMonday.Checked == true) && (checkBoxTuesday.Checked == true) &&
                (checkBoxWednesday.Checked == true) && (checkBoxThursday.Checked == true) &&
                (checkBoxFriday.Checked == true) &&(checkBoxSaturday.Checked == true) &&
                (checkBoxSunday.Checked == true))
            {
                checkBoxWeekAll.Checked = true;
            }
        }

        /// <summary>
        /// All seven day handlers follow this pattern. Unticking a day unticks "all" without
        /// clearing the other days, because setting Checked in code does not raise
        /// checkBoxWeekAll_Click, and the CheckedChanged handler of "all" acts only on ticking.
        /// </summary>
        private void checkBoxMonday_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxMonday.Checked == false)
            {
                checkBoxWeekAll.Checked = false;
            }
            else
            {
                // Ticking the last missing day ticks "all" again; for example, ticking Sunday when
                // the other six are already ticked.
                IsCheckcheckBoxWeekAll();
            }
        }

        private void checkBoxTuesday_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTuesday.Checked == false)
            {
                checkBoxWeekAll.Checked = false;
            }
            else
            {
                IsCheckcheckBoxWeekAll();
            }
        }

        private void checkBoxWednesday_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxWednesday.Checked == false)
            {
                checkBoxWeekAll.Checked = false;
            }
            else
            {
                IsCheckcheckBoxWeekAll();
            }
        }

        private void checkBoxThursday_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxThursday.Checked == false)
            {
                checkBoxWeekAll.Checked = false;
            }
            else
            {
                IsCheckcheckBoxWeekAll();
            }
        }

        private void checkBoxFriday_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxFriday.Checked == false)
            {
                checkBoxWeekAll.Checked = false;
            }
            else
            {
                IsCheckcheckBoxWeekAll();
            }
        }

        private void checkBoxSaturday_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSaturday.Checked == false)
            {
                checkBoxWeekAll.Checked = false;
            }
            else
            {
                IsCheckcheckBoxWeekAll();
            }
        }

        private void checkBoxSunday_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSunday.Checked == false)
            {
                checkBoxWeekAll.Checked = false;
            }
            else
            {
                IsCheckcheckBoxWeekAll();
            }
        }

        /// <summary>
        /// DialogResult is set only on the success and empty-days paths. button_OK has no
        /// DialogResult of its own, so leaving it unset keeps the dialog open.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            PlanType operType;
            string strBD = "";
            string strED = "";
            string strWD = "";
            string strTime = "";

            if (comboBoxOperStyle.SelectedIndex == 0)
            {
                operType = PlanType.ShutDown;
            }
            else if (comboBoxOperStyle.SelectedIndex == 1)
            {
                operType = PlanType.ReStart;
            }
            else
            {
                // Power-on is not saved: the notice is shown and the dialog stays open with the
                // previous plan untouched.
                CustomMessageBox.ShowCustomMessageBox(this,GetLangControlText("PowerOnFunction","注意：定时开机需通过主板BIOS设置实现"));
                return;
            }
            if (checkBoxDate.Checked == true)
            {
                // The picker Text uses the yyyy-MM-dd custom format set in the designer, which is
                // the same format Load parses back.
                strBD += dateTimePickerStartDate.Text;
                strED += dateTimePickerStopDate.Text;
            }
            else
            {
                // Without a date range the plan starts today and ends on the far-future date that
                // Load treats as "no range".
                strBD = DateTime.Now.ToString("yyyy-MM-dd");
                strED = "9998-12-31";
            }
            // Only enabled boxes count. When the range is under seven days "all" is disabled, so
            // the per-day branch runs instead.
            if (checkBoxWeekAll.Enabled && checkBoxWeekAll.Checked)
            {
                strWD = WeeekDay.Monday.ToString() + ","+ WeeekDay.Tuesday.ToString()
                    + ","+ WeeekDay.Wednesday.ToString()+ "," + WeeekDay.Thursday.ToString()  
                    + ","+ WeeekDay.Friday.ToString()+ "," + WeeekDay.Saturday.ToString()+ 
                    "," + WeeekDay.Sunday.ToString();
            }
            else
            {
                // Example: a range from Monday to Wednesday leaves only those three boxes enabled,
                // so even with all seven ticked strWD becomes "Monday,Tuesday,Wednesday".
                if (checkBoxMonday.Enabled && checkBoxMonday.Checked)
                {
                    strWD += WeeekDay.Monday.ToString() + ",";
                }
                if (checkBoxTuesday.Enabled && checkBoxTuesday.Checked)
                {
                    strWD += WeeekDay.Tuesday.ToString() + ",";
                }
                if (checkBoxWednesday.Enabled && checkBoxWednesday.Checked)
                {
                    strWD += WeeekDay.Wednesday.ToString() + ",";
                }
                if (checkBoxThursday.Enabled && checkBoxThursday.Checked)
                {
                    strWD += WeeekDay.Thursday.ToString() + ",";
                }
                if (checkBoxFriday.Enabled && checkBoxFriday.Checked)
                {
                    strWD += WeeekDay.Friday.ToString() + ",";
                }
                if (checkBoxSaturday.Enabled && checkBoxSaturday.Checked)
                {
                    strWD += WeeekDay.Saturday.ToString() + ",";
                }
                if (checkBoxSunday.Enabled && checkBoxSunday.Checked)
                {
                    strWD += WeeekDay.Sunday.ToString() + ",";
                }
                if (strWD.Length > 0)
                {
                    //去掉最后一个','
                    strWD = strWD.Remove(strWD.Length - 1);
                }
            }
            strTime = dateTimePickerEndTime.Text;

            // No usable day, such as every enabled box unticked. Answering Yes sets No, which
            // FormClosing refuses, so the user stays to edit; answering No closes the dialog as
            // cancelled.
            if (strWD.CompareTo("")==0)
            {
                if(CustomMessageBox.ShowCustomMessageBox(this,GetLangControlText("IsAddPlan", "注意:未指定每周有效天数，请修改！"), GetLangControlText("PlanNoEffective", "计划无效"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    DialogResult = DialogResult.No;
                    return ;
                }
                else
                {
                     DialogResult = DialogResult.Cancel;
                     return;
                }
            }

           // The new object replaces the stored reference, and callers read it through ShutDown
           // after OK.
           _shutDown = new ShutDownObj(operType, strBD,strED,strWD, strTime);

           DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 有效日期每一个CheckBox对应的处理
        /// </summary>
        private void checkBoxDate_CheckedChanged(object sender, EventArgs e)
        {
            // When unticked, both pickers are disabled and the stop date jumps to the far-future
            // value. Its ValueChanged reruns CheckWeekDay, which enables every day because the
            // range is now a week or more.
            if (checkBoxDate.Checked == false)
            {
                dateTimePickerStartDate.Enabled = false;
                dateTimePickerStopDate.Enabled = false;
                dateTimePickerStopDate.Value = new DateTime(9998, 12, 31);
            }
            else
            {
                dateTimePickerStartDate.Enabled = true;
                dateTimePickerStopDate.Enabled = true;
                // When ticked, the range collapses to the start date, so CheckWeekDay enables only
                // that one weekday until the stop date is moved.
                dateTimePickerStopDate.Value = dateTimePickerStartDate.Value;
            }

        }

        #region 处理每周有效天数checkBox
        /// <summary>
        /// Enables every box first. For a range under seven days it then disables them all and
        /// re-enables only the weekdays that occur from start to stop inclusive. Example: a 2-day
        /// gap starting Friday enables Friday, Saturday and Sunday; a 6-day gap covers seven dates,
        /// so each day is enabled but "all" stays disabled. Checked state is left as is, and
        /// button_OK_Click skips disabled boxes.
        /// </summary>
        private void CheckWeekDay()
        {
            checkBoxWeekAll.Enabled = true;
            checkBoxMonday.Enabled = true;
            checkBoxTuesday.Enabled= true;
            checkBoxWednesday.Enabled = true;
            checkBoxThursday.Enabled = true;
            checkBoxFriday.Enabled = true;
            checkBoxSaturday.Enabled = true;
            checkBoxSunday.Enabled = true;
            // Duration makes the gap non-negative. The ValueChanged handlers keep start no later
            // than stop, so the loop below covers the whole range.
            if ((dateTimePickerStopDate.Value.Date-dateTimePickerStartDate.Value.Date).Duration().Days < 7)
            {//对应的日期
                checkBoxWeekAll.Enabled = false;
                checkBoxMonday.Enabled = false;
                checkBoxTuesday.Enabled= false;
                checkBoxWednesday.Enabled = false;
                checkBoxThursday.Enabled = false;
                checkBoxFriday.Enabled = false;
                checkBoxSaturday.Enabled = false;
                checkBoxSunday.Enabled = false;

                for (DateTime start = dateTimePickerStartDate.Value.Date;
                   start <= dateTimePickerStopDate.Value.Date; start = start.AddDays(1))
                {
                    switch (start.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            checkBoxMonday.Enabled = true;
                            break;
                        case DayOfWeek.Tuesday:
                            checkBoxTuesday.Enabled = true;
                            break;
                        case DayOfWeek.Wednesday:
                            checkBoxWednesday.Enabled = true;
                            break;
                        case DayOfWeek.Thursday:
                            checkBoxThursday.Enabled = true;
                            break;
                        case DayOfWeek.Friday:
                            checkBoxFriday.Enabled = true;
                            break;
                        case DayOfWeek.Saturday:
                            checkBoxSaturday.Enabled = true;
                            break;
                        case DayOfWeek.Sunday:
                            checkBoxSunday.Enabled = true;
                            break;
                        default:
                            break;

                    }
                }
            }

        }
        #endregion

        private void dateTimePickerStopDate_ValueChanged(object sender, EventArgs e)
        {
            // The comparison uses the full Value, including time of day. Moving the start picker
            // raises its own ValueChanged, so CheckWeekDay may run twice, which gives the same
            // result.
            if (dateTimePickerStopDate.Value < dateTimePickerStartDate.Value)
            {
                dateTimePickerStartDate.Value = dateTimePickerStopDate.Value;
            }
            CheckWeekDay();
        }

        private void dateTimePickerStartDate_ValueChanged(object sender, EventArgs e)
        {
            // Keeps start no later than stop by pulling the stop date forward rather than
            // rejecting the change.
            if (dateTimePickerStopDate.Value < dateTimePickerStartDate.Value)
            {
                dateTimePickerStopDate.Value = dateTimePickerStartDate.Value;
            }
            CheckWeekDay();
        }

        /// <summary>
        /// Click fires after the box has toggled: unticking "all" clears every day.
        /// </summary>
        private void checkBoxWeekAll_Click(object sender, EventArgs e)
        {
            if (checkBoxWeekAll.Checked == false)
            {
                // Clearing the days from code runs each day handler, which sets "all" to false
                // again and changes nothing further.
                checkBoxMonday.Checked = false;
                checkBoxTuesday.Checked = false;
                checkBoxWednesday.Checked = false;
                checkBoxThursday.Checked = false;
                checkBoxFriday.Checked = false;
                checkBoxSaturday.Checked = false;
                checkBoxSunday.Checked = false;
            }
        }

        private void Form_SetShutDownInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancel always closes and OK closes. Any other result, such as the No set after the
            // empty-days prompt, cancels the close.
            if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                e.Cancel = false;
            }
            else if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                e.Cancel = true;
            }
        }
    }
}
