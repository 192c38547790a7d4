using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GallaRex;
using Xunit;

// Forms made on two threads at once crash Mono's drawing layer: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GallaRex.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SaveInfoThenLoadInfoGivesTheValuesBackAndFallsBackToTheBackup()
        {
            SysConfig.LoadDefault();
            SysConfig.sysData.TCPListenPort = 13000;
            SysConfig.sysData.ScreenList.Add(new ScreenInfo());
            SysConfig.sysData.ScreenList[0].Name = "LED-A";
            SysConfig.sysData.PlayProgramMode = PlayProgramType.SignPlayProgram;
            SysConfig.SaveInfo();

            SysConfig.sysData = null;
            Assert.True(SysConfig.LoadInfo());
            Assert.Equal(13000, SysConfig.sysData.TCPListenPort);
            Assert.Equal("LED-A", SysConfig.sysData.ScreenList[0].Name);
            Assert.Equal(PlayProgramType.SignPlayProgram, SysConfig.sysData.PlayProgramMode);

            File.WriteAllText(SysConfig.configPath.Replace('\\', '/'), "damaged");
            Assert.True(SysConfig.LoadInfo());
            Assert.Equal(13000, SysConfig.sysData.TCPListenPort);

            File.WriteAllText(SysConfig.backupConfigPath.Replace('\\', '/'), "damaged");
            Assert.False(SysConfig.LoadInfo());
            Assert.Null(SysConfig.sysData);
        }
    }

    public class TimingPlanTests
    {
        private static object Field(ClassTimingDoPlan plan, string name)
        {
            return typeof(ClassTimingDoPlan).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(plan);
        }

        private static void Tick(ClassTimingDoPlan plan)
        {
            typeof(ClassTimingDoPlan).GetMethod("DoPlanOnTime", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plan, new object[] { null });
        }

        [Fact]
        public void TodaysPlansAreThoseInRangeOnThisWeekdayAndStillAheadAndTheEarliestIsArmed()
        {
            DateTime now = DateTime.Now;
            if (now.Hour >= 22 || now.Hour == 0)
                return; // the plans below must stay within today
            string today = now.ToString("yyyy-MM-dd");
            string day = now.DayOfWeek.ToString();
            string otherDay = now.AddDays(1).DayOfWeek.ToString();
            string in2h = now.AddHours(2).ToString("HH:mm:ss");
            string in1h = now.AddHours(1).ToString("HH:mm:ss");
            string past = now.AddMinutes(-1).ToString("HH:mm:ss");
            var plans = new List<ShutDownObj>
            {
                new ShutDownObj(PlanType.ShutDown, today, today, day, in2h),
                new ShutDownObj(PlanType.ReStart, today, today, day, in1h),
                new ShutDownObj(PlanType.ShutDown, today, today, otherDay, in1h),
                new ShutDownObj(PlanType.ShutDown, "2000-01-01", "2000-12-31", day, in1h),
                new ShutDownObj(PlanType.ShutDown, today, today, day, past),
            };
            var timing = new ClassTimingDoPlan(plans);
            Assert.True(timing.IsHaveEffectivePlan());
            Assert.False(timing.GetEnable());

            Tick(timing);

            var todayPlans = (List<TodayPlan>)Field(timing, "_todayPlan");
            Assert.Equal(2, todayPlans.Count);
            Assert.True((bool)Field(timing, "_isHavePlan"));
            TodayPlan armed = todayPlans[(int)Field(timing, "_planIndex")];
            Assert.Equal(PlanType.ReStart, armed.PlanStyle);
            Assert.Equal(in1h, armed.PlanTime);

            Assert.False(new ClassTimingDoPlan(new List<ShutDownObj>()).IsHaveEffectivePlan());
        }
    }
}
