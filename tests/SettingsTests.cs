/*
 * Tests the save and load round trip of the static SysConfig, including its fall-back to the
 * backup file. Also tests how ClassTimingDoPlan picks and arms the day's plans, reading its
 * private fields and calling its private timer method by reflection. The assembly attribute
 * applies to every test in the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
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
            // Writes both configPath and backupConfigPath; the later damage steps depend on the
            // backup holding these values.
            SysConfig.SaveInfo();
            // A folder's name is no file to export to.
            Assert.False(SysConfig.SaveInfoToFile(Path.GetTempPath()));

            // Cleared so that a successful LoadInfo proves the values came back from disk, not
            // from memory.
            SysConfig.sysData = null;
            Assert.True(SysConfig.LoadInfo());
            Assert.Equal(13000, SysConfig.sysData.TCPListenPort);
            Assert.Equal("LED-A", SysConfig.sysData.ScreenList[0].Name);
            Assert.Equal(PlayProgramType.SignPlayProgram, SysConfig.sysData.PlayProgramMode);

            // Backslashes become slashes so the path works where '/' is the separator, as under
            // Mono.
            File.WriteAllText(SysConfig.configPath.Replace('\\', '/'), "damaged");
            // The main file no longer parses, so the values come from the backup.
            Assert.True(SysConfig.LoadInfo());
            Assert.Equal(13000, SysConfig.sysData.TCPListenPort);

            File.WriteAllText(SysConfig.backupConfigPath.Replace('\\', '/'), "damaged");
            // With both files unreadable, loading fails and leaves sysData null instead of falling
            // back to defaults.
            Assert.False(SysConfig.LoadInfo());
            Assert.Null(SysConfig.sysData);
        }
    }

    public class TimingPlanTests
    {
        private static object Field(ClassTimingDoPlan plan, string name)
        {
            // A renamed field makes GetField return null and the call throw, which fails the test
            // loudly.
            return typeof(ClassTimingDoPlan).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(plan);
        }

        private static void Tick(ClassTimingDoPlan plan)
        {
            // Runs one tick of the plan check directly, with a null state argument, so no real
            // timer has to fire.
            typeof(ClassTimingDoPlan).GetMethod("DoPlanOnTime", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plan, new object[] { null });
        }

        /// <summary>
        /// Now, once the day's last minute is waited out, and the time 1/<paramref name="part"/> of
        /// the way from it to midnight: both stay within today at any hour.
        /// </summary>
        internal static DateTime NowAndLaterToday(int part, out DateTime later)
        {
            // Waits past 23:59 so that now and the derived times land on the same date. For
            // example, part 3 at 12:00 gives later = 16:00.
            while (DateTime.Now.TimeOfDay > new TimeSpan(23, 59, 0))
                Thread.Sleep(1000);
            DateTime now = DateTime.Now;
            later = now.AddTicks((now.Date.AddDays(1) - now).Ticks / part);
            return now;
        }

        [Fact]
        public void TodaysPlansAreThoseInRangeOnThisWeekdayAndStillAheadAndTheEarliestIsArmed()
        {
            DateTime third;
            DateTime now = NowAndLaterToday(3, out third);
            string today = now.ToString("yyyy-MM-dd");
            string day = now.DayOfWeek.ToString();
            string otherDay = now.AddDays(1).DayOfWeek.ToString();
            // later = third + (third − now), two thirds of the way to midnight; at 12:00 it is
            // 20:00, and sooner is 16:00.
            string later = third.Add(third - now).ToString("HH:mm:ss");
            string sooner = third.ToString("HH:mm:ss");
            string past = now.Date.ToString("HH:mm:ss"); // midnight is never ahead
            // Only the first two plans count: the third is on another weekday, the fourth has a
            // date range in the past, and the fifth has a time already passed.
            var plans = new List<ShutDownObj>
            {
                new ShutDownObj(PlanType.ShutDown, today, today, day, later),
                new ShutDownObj(PlanType.ReStart, today, today, day, sooner),
                new ShutDownObj(PlanType.ShutDown, today, today, otherDay, sooner),
                new ShutDownObj(PlanType.ShutDown, "2000-01-01", "2000-12-31", day, sooner),
                new ShutDownObj(PlanType.ShutDown, today, today, day, past),
            };
            var timing = new ClassTimingDoPlan(plans);
            Assert.True(timing.IsHaveEffectivePlan());
            Assert.False(timing.GetEnable());

            Tick(timing);

            var todayPlans = (List<TodayPlan>)Field(timing, "_todayPlan");
            Assert.Equal(2, todayPlans.Count);
            Assert.True((bool)Field(timing, "_isHavePlan"));
            // The ReStart at sooner is armed even though it is listed after the ShutDown at later,
            // so the earliest time wins.
            TodayPlan armed = todayPlans[(int)Field(timing, "_planIndex")];
            Assert.Equal(PlanType.ReStart, armed.PlanStyle);
            Assert.Equal(sooner, armed.PlanTime);

            // An empty plan list has no effective plan.
            Assert.False(new ClassTimingDoPlan(new List<ShutDownObj>()).IsHaveEffectivePlan());
        }
    }
}
