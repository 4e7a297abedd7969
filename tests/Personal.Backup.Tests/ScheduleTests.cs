/*
 * Exercises the schedule backup control on its own. Each test builds it with the Spring-wired
 * schedule and configuration DAOs, calls LoadData, edits its private editors through Field, and
 * clicks Save, answering each message box through Answering. WithoutTasks first deletes every
 * stored task, since the DAO is shared and the assertions count tasks. A second control loaded
 * afterwards checks that what Save stored comes back in the radio group, the editors or the
 * schedule object.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Library.Schedule;
using Xunit;
using static PELDEBEX.ServerCluster.Personal.Backup.Tests.TestApp;

namespace PELDEBEX.ServerCluster.Personal.Backup.Tests
{
    /// <summary>
    /// The Schedule Backup tab shows only with a full-backup licence, which the licence server refuses:
    /// these tests build its control as FrmMain does.
    /// </summary>
    public class ScheduleTests
    {
        /// <summary>
        /// Touching TestApp runs its static constructor, which points the current directory at a
        /// new temporary folder before the context is first fetched.
        /// </summary>
        private static readonly IBackupScheduleDao Dao = Get<IBackupScheduleDao>("BackupScheduleDao");

        private static CtrlScheduleBackup LoadScheduleBackup()
        {
            var control = new CtrlScheduleBackup(Dao, Get<IBackupConfigurationDao>("BackupConfigurationDao"));
            // LoadData fills the editors from the DAOs, so without it the controls show nothing
            // stored.
            control.LoadData();
            return control;
        }

        private static CtrlScheduleBackup WithoutTasks()
        {
            foreach (var task in Dao.LoadAll())
            {
                Dao.Delete(task.Id);
            }
            return LoadScheduleBackup();
        }

        private static string[] Save(CtrlScheduleBackup control)
        {
            return Answering(Field<SimpleButton>(control, "btnSave").PerformClick).ToArray();
        }

        [Fact]
        public void SaveStoresADailyScheduleThatLoadDataShowsAgain()
        {
            Run(() =>
            {
                var source = NewFolder();
                var target = NewFolder();
                // The stored configuration's folders and MaximumDifferential of 4 must appear in
                // the new control's editors.
                Get<IBackupConfigurationDao>("BackupConfigurationDao").Save(new BackupConfiguration { SourceDir = source, TargetDir = target, MaximumDifferential = 4 });
                var control = WithoutTasks();
                var targetBox = Field<TextEdit>(control, "txtTargetFolder");
                Assert.Equal(source, SourceBox(control).Text);
                Assert.Equal(target, targetBox.Text);
                Assert.Equal(4, Field<SpinEdit>(control, "numDiffsNumber").Value);
                // When no task exists, index 0 is checked and the schedule editor holds no
                // schedule; NoneThenSave shows that index 0 stands for no schedule.
                Assert.True(((RadioButton)Field<RadioGroup>(control, "radioScheduleType").Controls[0]).Checked);
                Assert.Null(Field<CtrlScheduleConfig>(control, "_ctrlScheduleConfig").Schedule);

                // An empty target folder makes Save refuse with one message and store nothing.
                targetBox.Text = "";
                Assert.Equal(new[] { "参数未设置，请完成参数设置后保存。" }, Save(control));
                Assert.Empty(Dao.LoadAll());

                targetBox.Text = target;
                // Index 1 is the daily schedule, the same index the reload below expects.
                Field<RadioGroup>(control, "radioScheduleType").SelectedIndex = 1;
                // Only the time of day matters: 2:30 is stored as hour 2 and minute 30, and
                // reloads as a TimeOfDay of 2:30.
                Field<TimeEdit>(Field<CtrlScheduleConfig>(control, "_ctrlScheduleConfig"), "m_timeEditDailyStartTime").EditValue = new DateTime(2026, 1, 1, 2, 30, 0);
                Assert.Equal(new[] { "保存成功。" }, Save(control));
                var task = Dao.LoadAll().Single();
                Assert.Equal(new[] { 2, 30 }, new[] { ((DailySchedule)task.Schedule).Time.Hour, ((DailySchedule)task.Schedule).Time.Minute });
                Assert.Equal(target, task.Data.TargetDir);
                // A scheduled task saved from this control has ForceFullBackup false.
                Assert.False(task.Data.ForceFullBackup);

                var again = LoadScheduleBackup();
                Assert.Equal(1, Field<RadioGroup>(again, "radioScheduleType").SelectedIndex);
                var time = (DateTime)Field<TimeEdit>(Field<CtrlScheduleConfig>(again, "_ctrlScheduleConfig"), "m_timeEditDailyStartTime").EditValue;
                Assert.Equal(new TimeSpan(2, 30, 0), time.TimeOfDay);
            });
        }

        [Fact]
        public void WeeklyMonthlyAndYearlySchedulesComeBackAsTheyWereSaved()
        {
            Run(() =>
            {
                var control = WithoutTasks();
                Field<TextEdit>(control, "txtTargetFolder").Text = NewFolder();
                var config = Field<CtrlScheduleConfig>(control, "_ctrlScheduleConfig");
                var radio = Field<RadioGroup>(control, "radioScheduleType");

                // The radio indexes are cast from ScheduleType, so the enum values must follow the
                // radio buttons' order.
                radio.SelectedIndex = (int)ScheduleType.Weekly;
                Field<CheckEdit>(config, "m_checkEditWeeklyMonday").Checked = true;
                Field<CheckEdit>(config, "m_checkEditWeeklyFriday").Checked = true;
                Save(control);
                var weekly = (WeeklySchedule)Field<CtrlScheduleConfig>(LoadScheduleBackup(), "_ctrlScheduleConfig").Schedule;
                // The checked days come back in week order, Monday before Friday.
                Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Friday }, weekly.DayOfWeeks);

                radio.SelectedIndex = (int)ScheduleType.Monthly;
                Field<CheckEdit>(config, "m_checkEditMonthly1").Checked = true;
                Field<CheckEdit>(config, "m_checkEditMonthly15").Checked = true;
                Field<CheckEdit>(config, "m_checkEditMonthlyLast").Checked = true;
                Save(control);
                var monthly = (MonthlySchedule)Field<CtrlScheduleConfig>(LoadScheduleBackup(), "_ctrlScheduleConfig").Schedule;
                // The last-day box is stored as 32, one past any real day of a month, after 1 and
                // 15.
                Assert.Equal(new[] { 1, 15, 32 }, monthly.Days);

                radio.SelectedIndex = (int)ScheduleType.Yearly;
                var dates = new[] { new DateTime(2027, 3, 1), new DateTime(2027, 9, 30) };
                Field<DateEdit>(config, "m_dateEditYearly1").DateTime = dates[0];
                Field<DateEdit>(config, "m_dateEditYearly2").DateTime = dates[1];
                Save(control);
                var yearly = (YearlySchedule)Field<CtrlScheduleConfig>(LoadScheduleBackup(), "_ctrlScheduleConfig").Schedule;
                Assert.Equal(dates, yearly.Dates);
                // Three saves of different kinds leave a single task, so each save replaces the
                // stored one.
                Assert.Single(Dao.LoadAll());
            });
        }

        [Fact]
        public void NoneThenSaveDeletesTheTaskAndALaterScheduleIsStoredAgain()
        {
            Run(() =>
            {
                var control = WithoutTasks();
                Field<TextEdit>(control, "txtTargetFolder").Text = NewFolder();
                var radio = Field<RadioGroup>(control, "radioScheduleType");
                radio.SelectedIndex = (int)ScheduleType.Daily;
                Save(control);
                Assert.Single(Dao.LoadAll());

                // Index 0 means no schedule: Save reports success and deletes the stored task
                // instead of storing one.
                radio.SelectedIndex = 0;
                Assert.Equal(new[] { "保存成功。" }, Save(control));
                Assert.Empty(Dao.LoadAll());

                radio.SelectedIndex = (int)ScheduleType.Daily;
                Save(control);
                // Choosing daily again stores a new task, so the deletion left nothing that blocks
                // a later save.
                Assert.Single(Dao.LoadAll());
            });
        }

        [Fact]
        public void TheDifferentialCountRefusesValuesOutsideZeroToAHundred()
        {
            Run(() =>
            {
                var spin = Field<SpinEdit>(WithoutTasks(), "numDiffsNumber");
                // The value 50 is accepted, while 101 and -1 fall outside 0 to 100 and are
                // refused, so Value stays 50.
                spin.EditValue = 50m;
                spin.EditValue = 101m;
                spin.EditValue = -1m;
                Assert.Equal(50, spin.Value);
            });
        }
    }
}
