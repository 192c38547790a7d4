/*
 * Runs a list of dated, weekday-filtered shutdown and restart plans against the local clock.
 * ClassTimingDoPlan holds the full ShutDownObj list. After Start, a thread-pool timer calls
 * DoPlanOnTime every 30 ms. Once per day, or whenever IsNew is set, that callback filters the list
 * into TodayPlan entries still ahead of now and arms the earliest one. It fires that plan when the
 * clock's HH:mm:ss text equals the plan's time. ControlComputer does the firing by typing a
 * shutdown command into a hidden cmd.exe. All dates and times are held as zero-padded strings and
 * compared by string order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SelmeTro.UI;
using System.Diagnostics;


namespace GallaRex
{
    /// <summary>
    /// 今日计划实体
    /// </summary>
    public class TodayPlan
    {
        private PlanType _planStyle;               //计划类型
        /// <summary>
        /// Held as HH:mm:ss text, and DoPlanOnTime fires a plan only when this string equals the
        /// clock's formatted time exactly, so a value in another format never fires.
        /// </summary>
        private string _planTime;                 //开关机时间.        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="planStyle">计划类型</param>
        /// <param name="planTime">开关机时间</param>
        public TodayPlan(PlanType planStyle,string planTime)
        {
            _planStyle = planStyle;
            _planTime = planTime;
        }
        /// <summary>
        /// 计划执行类型
        /// </summary>
        public PlanType PlanStyle
        {
            get { return _planStyle; }
            set { _planStyle = value; }
        }

        /// <summary>
        /// 计划开始执行时间
        /// </summary>
        public string PlanTime
        {
            get { return _planTime; }
            set { _planTime = value; }
        }
    }
    /// <summary>
    /// Stored plan definition. The begin and end dates must be yyyy-MM-dd and the time HH:mm:ss,
    /// zero-padded, because every check compares them as strings: "9:00:00" sorts after "10:00:00"
    /// since '9' is greater than '1'.
    /// </summary>
    [Serializable]
    public class ShutDownObj
    {
        private PlanType _planStyle;              //计划类型
        private string _planBeginDate;            //开始执行日期
        private string _planEndDate;              //结束执行日期
        /// <summary>
        /// Matched with Contains against DayOfWeek.ToString(), so it must hold English day names
        /// such as Monday. Any text containing the name matches, e.g. "Monday,Friday".
        /// </summary>
        private string _planDay;                  //需要每日执行的日期
        private string _planTime;                 //开关机时间
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="planStyle">计划类型</param>
        /// <param name="shutDownBeginDate">开始执行日期</param>
        /// <param name="shutDownEndDate">结束执行日期</param>
        /// <param name="shutDownDay">需要每日执行的日期</param>
        /// <param name="shutDownTime">开关机时间</param>
        public ShutDownObj(PlanType planStyle, string shutDownBeginDate, string shutDownEndDate, string shutDownDay, string shutDownTime)
        {
            _planStyle = planStyle;
            _planBeginDate = shutDownBeginDate;
            _planEndDate = shutDownEndDate;
            _planDay = shutDownDay;
            _planTime = shutDownTime;

        }

        /// <summary>
        /// 计划执行类型
        /// </summary>
        public PlanType PlanStyle
        {
            get { return _planStyle; }
            set { _planStyle = value; }
        }

        /// <summary>
        /// 开始执行日期
        /// </summary>
        public string PlanBeginDate
        {
            get { return _planBeginDate; }
            set { _planBeginDate = value; }
        }

        /// <summary>
        /// 结束执行日期
        /// </summary>
        public string PlanEndDate
        {
            get { return _planEndDate; }
            set { _planEndDate = value; }
        }

        /// <summary>
        /// 计划执行天
        /// </summary>
        public string PlanDay
        {
            get { return _planDay; }
            set { _planDay = value; }
        }

        /// <summary>
        /// 计划执行时间
        /// </summary>
        public string PlanTime
        {
            get { return _planTime; }
            set { _planTime = value; }
        }
    }

    /// <summary>
    /// 定时执行开关机时间类
    /// </summary>
    public class ClassTimingDoPlan
    {
        /// <summary>
        /// Non-null only between Start and Stop, which is what GetEnable reports.
        /// </summary>
        private System.Threading.Timer _planTimer;//定时器
        /// <summary>
        /// Today's pending plans, rebuilt by GetTodayPlanList when the day changes or IsNew is set;
        /// _planIndex points into it.
        /// </summary>
        private List<TodayPlan> _todayPlan = new List<TodayPlan>();
        private int _todayPlanNum = -1;
        private bool _isHavePlan;
        private int _planIndex;
        public List<ShutDownObj> PlanList = new List<ShutDownObj>();
      
        /// <summary>
        /// Starts true so the first tick builds today's list. Setting it true from outside forces a
        /// rebuild on the next tick.
        /// </summary>
        public bool IsNew = true;
        /// <summary>
        /// Date text of the last rebuild, compared on every tick to detect a new day.
        /// </summary>
        private string _todayString = "";
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="planList">计划列表</param>
        public ClassTimingDoPlan(List<ShutDownObj> planList)
        {
            // Keeps the caller's list object itself, so later changes to it are seen by the timer.
            // Today's list is still only rebuilt when the day changes or IsNew is set.
            PlanList = planList;
        }
        /// <summary>
        /// 开始执行
        /// </summary>
        public void Start()
        {
            // Due time and period are both 30 ms, so the callback samples the clock many times per
            // second on thread-pool threads. The exact-second match in DoPlanOnTime relies on this
            // frequent sampling.
            _planTimer = new System.Threading.Timer(DoPlanOnTime, null, 30, 30);
        }

        /// <summary>
        /// 判断当前是否还有开关机计划
        /// </summary>
        /// <returns>有开关机计划返回true</returns>
        public bool IsHaveEffectivePlan()
        {
            //如果计划数大于0
            if (PlanList.Count>0)
            {
                // True if any plan whose date range includes today has a time at or after now.
                // Unlike GetTodayPlanList, it does not check PlanDay, and it accepts a time equal
                // to now.
                for (int i = 0; i < PlanList.Count; i++)
                {                    
                    //当前日期在计划起止日期之间
                    string todayStr=DateTime.Now.ToString("yyyy-MM-dd");
                    if(todayStr.CompareTo(PlanList[i].PlanBeginDate) >=0 && todayStr.CompareTo(PlanList[i].PlanEndDate) <=0  )
                    {                       
                            //如果该时间点还没有过去，则返回true
                            if (PlanList[i].PlanTime.CompareTo(System.DateTime.Now.ToString("HH:mm:ss")) >= 0)
                            {
                                return true;
                            }                                                    
                    }                   
                }
            }
            else//如果计划数等于0，则返回
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// 返回当前是否正在执行
        /// </summary>
        /// <returns>正在在执行返回true</returns>
        public bool GetEnable()
        {
            if (_planTimer == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 定时扫描，看当前时间是否有定时计划
        /// </summary>
        /// <param name="obj"></param>
        private void DoPlanOnTime(object obj)
        {
            //如果没有配置开关机时间
            if (PlanList.Count <= 0) return;
            //如果是在同一天则不进行刷新
            string todayStr = System.DateTime.Today.ToString("yyyy-MM-dd");
            // A different yyyy-MM-dd text means midnight has passed, so plans are filtered again
            // for the new day even when IsNew is false.
            if (IsNew || todayStr.CompareTo(_todayString) != 0)
            {
                _todayString = todayStr;
                GetTodayPlanList(PlanList);//获取今天的计划
                _todayPlanNum = PlanList.Count;
                _isHavePlan = false;
                _planIndex = 0;
                // Keeps a running minimum, so _planIndex ends on the earliest time not yet passed.
                // For 10:00:00, 08:00:00, 09:00:00 it picks 08:00:00. When it has run, the list is
                // rebuilt and the next one is armed.
                for (int i = 0; i < _todayPlan.Count; i++)
                {
                    if (_todayPlan[i].PlanTime.CompareTo(System.DateTime.Now.ToString("HH:mm:ss")) >= 0 && _todayPlan[i].PlanTime.CompareTo(_todayPlan[_planIndex].PlanTime) <= 0)
                    {
                        _isHavePlan = true;
                        _planIndex = i;                            
                    }
                }
                IsNew = false;

            }
            // _isHavePlan stays false when nothing remains today, so later ticks do nothing until
            // the day changes or IsNew is set.
            if (_isHavePlan)
            {
                string nowTime = System.DateTime.Now.ToString("HH:mm:ss");//当前时间
                ControlComputer computer = new ControlComputer();
                // Fires only when the formatted clock equals PlanTime to the second. With a 30 ms
                // period, some tick falls inside that second, e.g. one at 08:00:00.010 for a plan
                // at 08:00:00.
                if (_planIndex >= 0 && _planIndex < _todayPlan.Count && _todayPlan[_planIndex].PlanTime == nowTime)
                {
                    // A plan type other than ReStart or ShutDown runs no command, but still sets
                    // IsNew below and so drops out on the rebuild.
                    if (_todayPlan[_planIndex].PlanStyle == PlanType.ReStart)
                    {
                        computer.ReStartOnTime();
                    }
                    if (_todayPlan[_planIndex].PlanStyle == PlanType.ShutDown)
                    {
                        computer.CloseOnTime();
                        
                    }
                    // Rebuilt on the next tick without this plan, whose time is no longer ahead.
                    IsNew = true;
                }
                
            }
        }
        /// <summary>
        /// 停止执行
        /// </summary>
        public void Stop()
        {
            // Nulling the field makes GetEnable return false and lets a later Start create a new
            // timer.
            if (_planTimer != null)
            {
                _planTimer.Dispose();
                _planTimer = null;
            }
        }
        /// <summary>
        /// 改变执行时间
        /// </summary>
        public void Change(int time)
        {
        }
        /// <summary>
        /// 获取今日的计划
        /// </summary>
        /// <param name="planList">计划列表</param>
        private void GetTodayPlanList(List<ShutDownObj> planList)
        {
            // Cleared first so that repeated rebuilds do not pile up entries.
            _todayPlan.Clear();
            for (int i = 0; i < planList.Count; i++)
            {
                //当前日期在计划起止日期之间，并且计划需要每日执行
                string todayStr = System.DateTime.Now.ToString("yyyy-MM-dd");
                // Both ends of the date range are inclusive, so a plan whose begin and end are
                // both today still qualifies.
                if (todayStr.CompareTo(planList[i].PlanBeginDate) >= 0 && todayStr.CompareTo(planList[i].PlanEndDate) <= 0 )
                {
                    string todayName = System.DateTime.Today.DayOfWeek.ToString();
                    if (planList[i].PlanDay.Contains(todayName))
                    {
                        //如果该时间点还没有过去，这存入列表中
                        if (planList[i].PlanTime.CompareTo(System.DateTime.Now.ToString("HH:mm:ss")) > 0)
                        {
                            _todayPlan.Add(new TodayPlan(planList[i].PlanStyle, planList[i].PlanTime));
                        }                        
                    }
                }                    
            }
        }
    }  

        /// <summary>
        /// 计算机开关机控制
        /// </summary>
   internal class ControlComputer
    {
        /// <summary>
        /// 通过系统命令强行关机
        /// </summary>
   public void CloseOnTime()
        {
            // Starts a hidden cmd.exe and types the command into its standard input.
            // UseShellExecute must be false for stream redirection to be allowed.
            Process process = new Process();

            //此处我们调用的是Cmd系统命运行             
            process.StartInfo.FileName = "cmd.exe";

            process.StartInfo.UseShellExecute = false;

            process.StartInfo.RedirectStandardInput = true;

            process.StartInfo.RedirectStandardOutput = true;

            process.StartInfo.RedirectStandardError = true;

            process.StartInfo.CreateNoWindow = true;

            process.Start();

            // shutdown -s powers off, and -t 0 removes the delay.
            process.StandardInput.WriteLine("shutdown -s -t 0");
            // The shell ends once its input is closed; the handle is released.
            process.StandardInput.Close();
            process.Close();

        
        }
   /// <summary>
        /// 通过系统命令强行重启
        /// </summary>
   public void ReStartOnTime()
   {
       // Same hidden-shell sequence as CloseOnTime, with only the command changed.
       Process process = new Process();

       //此处我们调用的是Cmd系统命运行             
       process.StartInfo.FileName = "cmd.exe";

       process.StartInfo.UseShellExecute = false;

       process.StartInfo.RedirectStandardInput = true;

       process.StartInfo.RedirectStandardOutput = true;

       process.StartInfo.RedirectStandardError = true;

       process.StartInfo.CreateNoWindow = true;

       process.Start();

        // shutdown -r restarts instead of powering off, again with no delay.
        process.StandardInput.WriteLine("shutdown -r -t 0");
        process.StandardInput.Close();
        process.Close();

   }


    }
}
