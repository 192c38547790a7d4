/*
 * Edits a variable list of times of day, with one DateTimePicker and one delete button per row.
 * The two private lists run in parallel: index i in each belongs to the same row, so every add or
 * remove must change both. The property setters cache format settings in fields and push them to
 * existing pickers, while AddRow applies them to new pickers. LayoutRows must run after any add or
 * remove, and TimePointList reads the values back as whole-second TimeSpans.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nova.Control.TimePointList
{
    /// <summary>
    /// 时间点列表: 每个时间点一个时间选择框, 可添加和删除(至少保留一个)
    /// </summary>
    public partial class UC_DateTimePaickerList : UserControl
    {
        #region 常量

        /// <summary>
        /// Vertical spacing per row: row i sits i * 24 pixels below the scrolled top.
        /// </summary>
        private const int ROW_HEIGHT = 24;

        private const int PICKER_WIDTH = 90;

        #endregion

        #region 字段

        private readonly List<DateTimePicker> _pickerList = new List<DateTimePicker>();

        private readonly List<Button> _deleteButtonList = new List<Button>();

        private CustomTimeType _curCustomTimeType = CustomTimeType.Time;

        private string _customFormat = "";

        private bool _showUpDown = true;

        private DateTimePickerFormat _timeFormat = DateTimePickerFormat.Time;

        #endregion

        public UC_DateTimePaickerList()
        {
            InitializeComponent();
        }

        #region 属性

        public CustomTimeType CurCustomTimeType
        {
            get { return this._curCustomTimeType; }
            set { this._curCustomTimeType = value; }
        }

        public string CustomFormat
        {
            get { return this._customFormat; }
            set
            {
                this._customFormat = value;
                foreach (DateTimePicker picker in this._pickerList)
                {
                    picker.CustomFormat = value;
                }
            }
        }

        public bool ShowUpDown
        {
            get { return this._showUpDown; }
            set
            {
                this._showUpDown = value;
                foreach (DateTimePicker picker in this._pickerList)
                {
                    picker.ShowUpDown = value;
                }
            }
        }

        public DateTimePickerFormat TimeFormat
        {
            get { return this._timeFormat; }
            set
            {
                this._timeFormat = value;
                foreach (DateTimePicker picker in this._pickerList)
                {
                    picker.Format = value;
                }
            }
        }

        /// <summary>
        /// 当前的时间点(新列表, 按显示顺序)
        /// </summary>
        public List<TimeSpan> TimePointList
        {
            get
            {
                // A new list is built on each read, so changing the returned list does not affect
                // the pickers.
                List<TimeSpan> timeList = new List<TimeSpan>();
                foreach (DateTimePicker picker in this._pickerList)
                {
                    timeList.Add(GetTime(picker));
                }
                return timeList;
            }
        }

        #endregion

        #region 功能函数

        /// <summary>
        /// 以给定的时间点重建列表(为空时清空)
        /// </summary>
        public void UpdateTimePointList(List<TimeSpan> timePointList)
        {
            // Rows are removed from index 0 until none remain. A null or empty argument leaves the
            // control with no rows, since the keep-one rule exists only in the delete handler.
            while (this._pickerList.Count > 0)
            {
                RemoveRow(0);
            }
            if (timePointList != null)
            {
                foreach (TimeSpan time in timePointList)
                {
                    AddRow(time);
                }
            }
            LayoutRows();
        }

        private TimeSpan GetTime(DateTimePicker picker)
        {
            // Milliseconds are dropped, so 08:30:15.500 reads back as 08:30:15.
            TimeSpan time = picker.Value.TimeOfDay;
            return new TimeSpan(time.Hours, time.Minutes, time.Seconds);
        }

        private void AddRow(TimeSpan time)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = this._timeFormat;
            picker.CustomFormat = this._customFormat;
            picker.ShowUpDown = this._showUpDown;
            picker.Width = PICKER_WIDTH;
            // The date is fixed and only the hour, minute and second components are used, so whole
            // days are dropped: a TimeSpan of 1.02:00:00 shows as 02:00:00.
            picker.Value = new DateTime(2000, 1, 1, time.Hours, time.Minutes, time.Seconds);

            Button deleteButton = new Button();
            deleteButton.Text = "-";
            deleteButton.Size = new Size(22, 21);
            // The shared handler finds the row from the button's position in _deleteButtonList, so
            // no row index is stored on the button.
            deleteButton.Click += new EventHandler(this.button_Delete_Click);

            this._pickerList.Add(picker);
            this._deleteButtonList.Add(deleteButton);
            this.Controls.Add(picker);
            this.Controls.Add(deleteButton);
        }

        private void RemoveRow(int index)
        {
            // The controls are detached and disposed before the list entries are removed, because
            // the index is needed to reach both.
            this.Controls.Remove(this._pickerList[index]);
            this.Controls.Remove(this._deleteButtonList[index]);
            this._pickerList[index].Dispose();
            this._deleteButtonList[index].Dispose();
            this._pickerList.RemoveAt(index);
            this._deleteButtonList.RemoveAt(index);
        }

        private void LayoutRows()
        {
            // AutoScrollPosition is negative when scrolled, so adding it keeps rows aligned with
            // the scrolled content: after scrolling 24 pixels down, row 1 lands at y 0.
            Point scroll = this.AutoScrollPosition;
            for (int i = 0; i < this._pickerList.Count; i++)
            {
                this._pickerList[i].Location = new Point(scroll.X, scroll.Y + i * ROW_HEIGHT);
                // Each delete button sits 2 pixels right of its picker, at x 92 when not scrolled.
                this._deleteButtonList[i].Location = new Point(scroll.X + PICKER_WIDTH + 2, scroll.Y + i * ROW_HEIGHT);
            }
            // The add button takes the slot below the last row, at y 72 with three rows and no
            // scrolling.
            this.button_Add.Location = new Point(scroll.X + PICKER_WIDTH + 2, scroll.Y + this._pickerList.Count * ROW_HEIGHT);
        }

        #endregion

        #region 事件

        /// <summary>
        /// 添加一个时间点(取最后一个时间点的值)
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            // A new row copies the last row's time, or midnight when there are no rows.
            TimeSpan time = this._pickerList.Count > 0 ? GetTime(this._pickerList[this._pickerList.Count - 1]) : TimeSpan.Zero;
            AddRow(time);
            LayoutRows();
        }

        /// <summary>
        /// 删除该行的时间点, 至少保留一个
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            // IndexOf returns -1 if the sender is not one of the row buttons; that check and the
            // count check together ignore stray clicks and never remove the last row.
            int index = this._deleteButtonList.IndexOf((Button)sender);
            if (index >= 0 && this._pickerList.Count > 1)
            {
                RemoveRow(index);
                LayoutRows();
            }
        }

        #endregion
    }
}
