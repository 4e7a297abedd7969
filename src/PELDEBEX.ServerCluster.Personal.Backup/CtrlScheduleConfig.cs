/*
 * A Windows Forms control that edits one schedule as daily, weekly, monthly or yearly, each kind
 * on its own page of a tab control whose headers are hidden. LoadData picks the page from a
 * schedule or a schedule type and fills that page's editors. The Schedule property reads the
 * selected page back into a new schedule object. The tab control's Enabled flag stands for whether
 * a schedule exists: LoadData clears it for null or unknown input, and Schedule then returns null.
 * Only the selected page is read or written, so the other pages keep whatever values they last
 * held.
 */
#region usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using PELDEBEX.Library.Schedule;

#endregion

namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// Keeps no schedule state of its own beyond its editors; every read of Schedule rebuilds the
    /// result from the current control values.
    /// </summary>
    public class CtrlScheduleConfig : XtraUserControl
    {
        /// <summary>
        /// Its selected page decides which schedule kind Schedule builds, and its Enabled flag
        /// decides whether Schedule builds one at all. ShowTabHeader is off, so the user cannot
        /// switch pages and only LoadData changes the selection.
        /// </summary>
        private XtraTabControl m_xtraTabControl;
        private XtraTabPage m_xtraTabPageDaily;
        private XtraTabPage m_xtraTabPageWeekly;
        private XtraTabPage m_xtraTabPageMonthly;
        private Label m_labelDailyStartTime;
        private TimeEdit m_timeEditDailyStartTime;
        private Label m_labelDaily;
        private Label m_labelWeekly;
        private Label m_labelWeeklyStartTime;
        private TimeEdit m_timeEditWeeklyStartTime;
        private CheckEdit m_checkEditWeeklyTuesday;
        private CheckEdit m_checkEditWeeklyWednesday;
        private CheckEdit m_checkEditWeeklyThursday;
        private CheckEdit m_checkEditWeeklyFriday;
        private CheckEdit m_checkEditWeeklySaturday;
        private CheckEdit m_checkEditWeeklySunday;
        private CheckEdit m_checkEditWeeklyMonday;
        /// <summary>
        /// The monthly check boxes are declared out of day order. Schedule and LoadData pair each
        /// box with its day by field name, while Location places them in a seven-column grid: days
        /// 1–7, 8–14, 15–21 and 22–28 in rows, then 29, 30, 31 and Last.
        /// </summary>
        private CheckEdit m_checkEditMonthly13;
        private Label m_labelMonthly;
        private Label m_labelMonthlyStartTime;
        private TimeEdit m_timeEditMonthlyStartTime;
        private CheckEdit m_checkEditMonthly15;
        private CheckEdit m_checkEditMonthly16;
        private CheckEdit m_checkEditMonthly20;
        private CheckEdit m_checkEditMonthly17;
        private CheckEdit m_checkEditMonthly19;
        private CheckEdit m_checkEditMonthly18;
        private CheckEdit m_checkEditMonthly10;
        private CheckEdit m_checkEditMonthly8;
        private CheckEdit m_checkEditMonthly9;
        private CheckEdit m_checkEditMonthly6;
        private CheckEdit m_checkEditMonthly7;
        private CheckEdit m_checkEditMonthly4;
        private CheckEdit m_checkEditMonthly5;
        private CheckEdit m_checkEditMonthly14;
        private CheckEdit m_checkEditMonthly2;
        private CheckEdit m_checkEditMonthly3;
        private CheckEdit m_checkEditMonthly11;
        private CheckEdit m_checkEditMonthly12;
        private CheckEdit m_checkEditMonthly1;
        private XtraTabPage m_xtraTabPageYearly;
        /// <summary>
        /// Captioned "Last". Schedule stores it as 32 and LoadData checks it when 32 is present, a
        /// value one past any calendar day so it cannot collide with 31.
        /// </summary>
        private CheckEdit m_checkEditMonthlyLast;
        private CheckEdit m_checkEditMonthly31;
        private CheckEdit m_checkEditMonthly30;
        private CheckEdit m_checkEditMonthly29;
        private CheckEdit m_checkEditMonthly28;
        private CheckEdit m_checkEditMonthly22;
        private CheckEdit m_checkEditMonthly23;
        private CheckEdit m_checkEditMonthly27;
        private CheckEdit m_checkEditMonthly24;
        private CheckEdit m_checkEditMonthly26;
        private CheckEdit m_checkEditMonthly25;
        private CheckEdit m_checkEditMonthly21;
        private Label m_labelYearly;
        private Label m_labelYearlyStartTime;
        private TimeEdit m_timeEditYearlyStartTime;
        private Label m_labelYearlyDates;
        /// <summary>
        /// First of five yearly date slots. A slot whose DateTime equals DateTime.MinValue counts
        /// as empty both when Schedule reads it and when LoadData writes it.
        /// </summary>
        private DateEdit m_dateEditYearly1;
        private DateEdit m_dateEditYearly5;
        private DateEdit m_dateEditYearly4;
        private DateEdit m_dateEditYearly3;
        private DateEdit m_dateEditYearly2;
        /// <summary>
        /// Designer container; Dispose releases it only when it has been assigned.
        /// </summary>
        private IContainer components = null;

        public CtrlScheduleConfig()
        {
            // Until LoadData is called, the Daily page is selected and the tab control is enabled.
            // Schedule would therefore return a daily schedule at Time(0, 0, 0) from the time
            // editor's midnight default.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose call, following the
            // standard disposing pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Every editor's Properties object is put in BeginInit and every page in SuspendLayout
        /// before any property is set, and the matching EndInit and ResumeLayout calls run at the
        /// end. This makes the editors apply their settings once rather than after each assignment.
        /// The time editors start at midnight and the date editors start empty, with EditValue set
        /// to null.
        /// </summary>
        private void InitializeComponent()
        {
            m_xtraTabControl = new XtraTabControl();
            m_xtraTabPageDaily = new XtraTabPage();
            m_labelDaily = new Label();
            m_labelDailyStartTime = new Label();
            m_timeEditDailyStartTime = new TimeEdit();
            m_xtraTabPageWeekly = new XtraTabPage();
            m_checkEditWeeklyTuesday = new CheckEdit();
            m_checkEditWeeklyWednesday = new CheckEdit();
            m_checkEditWeeklyThursday = new CheckEdit();
            m_checkEditWeeklyFriday = new CheckEdit();
            m_checkEditWeeklySaturday = new CheckEdit();
            m_checkEditWeeklySunday = new CheckEdit();
            m_checkEditWeeklyMonday = new CheckEdit();
            m_labelWeekly = new Label();
            m_labelWeeklyStartTime = new Label();
            m_timeEditWeeklyStartTime = new TimeEdit();
            m_xtraTabPageMonthly = new XtraTabPage();
            m_checkEditMonthlyLast = new CheckEdit();
            m_checkEditMonthly31 = new CheckEdit();
            m_checkEditMonthly30 = new CheckEdit();
            m_checkEditMonthly29 = new CheckEdit();
            m_checkEditMonthly28 = new CheckEdit();
            m_checkEditMonthly22 = new CheckEdit();
            m_checkEditMonthly23 = new CheckEdit();
            m_checkEditMonthly27 = new CheckEdit();
            m_checkEditMonthly24 = new CheckEdit();
            m_checkEditMonthly26 = new CheckEdit();
            m_checkEditMonthly25 = new CheckEdit();
            m_checkEditMonthly21 = new CheckEdit();
            m_checkEditMonthly15 = new CheckEdit();
            m_checkEditMonthly16 = new CheckEdit();
            m_checkEditMonthly20 = new CheckEdit();
            m_checkEditMonthly17 = new CheckEdit();
            m_checkEditMonthly19 = new CheckEdit();
            m_checkEditMonthly18 = new CheckEdit();
            m_checkEditMonthly10 = new CheckEdit();
            m_checkEditMonthly8 = new CheckEdit();
            m_checkEditMonthly9 = new CheckEdit();
            m_checkEditMonthly6 = new CheckEdit();
            m_checkEditMonthly7 = new CheckEdit();
            m_checkEditMonthly4 = new CheckEdit();
            m_checkEditMonthly5 = new CheckEdit();
            m_checkEditMonthly14 = new CheckEdit();
            m_checkEditMonthly2 = new CheckEdit();
            m_checkEditMonthly3 = new CheckEdit();
            m_checkEditMonthly11 = new CheckEdit();
            m_checkEditMonthly12 = new CheckEdit();
            m_checkEditMonthly1 = new CheckEdit();
            m_checkEditMonthly13 = new CheckEdit();
            m_labelMonthly = new Label();
            m_labelMonthlyStartTime = new Label();
            m_timeEditMonthlyStartTime = new TimeEdit();
            m_xtraTabPageYearly = new XtraTabPage();
            m_dateEditYearly5 = new DateEdit();
            m_dateEditYearly4 = new DateEdit();
            m_dateEditYearly3 = new DateEdit();
            m_dateEditYearly2 = new DateEdit();
            m_labelYearlyDates = new Label();
            m_dateEditYearly1 = new DateEdit();
            m_labelYearly = new Label();
            m_labelYearlyStartTime = new Label();
            m_timeEditYearlyStartTime = new TimeEdit();
            ((ISupportInitialize)(m_xtraTabControl)).BeginInit();
            m_xtraTabControl.SuspendLayout();
            m_xtraTabPageDaily.SuspendLayout();
            ((ISupportInitialize)(m_timeEditDailyStartTime.Properties)).BeginInit();
            m_xtraTabPageWeekly.SuspendLayout();
            ((ISupportInitialize)(m_checkEditWeeklyTuesday.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditWeeklyWednesday.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditWeeklyThursday.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditWeeklyFriday.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditWeeklySaturday.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditWeeklySunday.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditWeeklyMonday.Properties)).BeginInit();
            ((ISupportInitialize)(m_timeEditWeeklyStartTime.Properties)).BeginInit();
            m_xtraTabPageMonthly.SuspendLayout();
            ((ISupportInitialize)(m_checkEditMonthlyLast.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly31.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly30.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly29.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly28.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly22.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly23.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly27.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly24.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly26.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly25.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly21.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly15.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly16.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly20.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly17.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly19.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly18.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly10.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly8.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly9.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly6.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly7.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly4.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly5.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly14.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly2.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly3.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly11.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly12.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly1.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditMonthly13.Properties)).BeginInit();
            ((ISupportInitialize)(m_timeEditMonthlyStartTime.Properties)).BeginInit();
            m_xtraTabPageYearly.SuspendLayout();
            ((ISupportInitialize)(m_dateEditYearly5.Properties.VistaTimeProperties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly5.Properties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly4.Properties.VistaTimeProperties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly4.Properties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly3.Properties.VistaTimeProperties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly3.Properties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly2.Properties.VistaTimeProperties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly2.Properties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly1.Properties.VistaTimeProperties)).BeginInit();
            ((ISupportInitialize)(m_dateEditYearly1.Properties)).BeginInit();
            ((ISupportInitialize)(m_timeEditYearlyStartTime.Properties)).BeginInit();
            SuspendLayout();
            // 
            // m_xtraTabControl
            // 
            m_xtraTabControl.Dock = DockStyle.Fill;
            m_xtraTabControl.Location = new Point(0, 0);
            m_xtraTabControl.Name = "m_xtraTabControl";
            m_xtraTabControl.SelectedTabPage = m_xtraTabPageDaily;
            m_xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            m_xtraTabControl.Size = new Size(511, 246);
            m_xtraTabControl.TabIndex = 33;
            m_xtraTabControl.TabPages.AddRange(new XtraTabPage[] {
                m_xtraTabPageDaily,
                m_xtraTabPageWeekly,
                m_xtraTabPageMonthly,
                m_xtraTabPageYearly});
            // 
            // m_xtraTabPageDaily
            // 
            m_xtraTabPageDaily.Controls.Add(m_labelDaily);
            m_xtraTabPageDaily.Controls.Add(m_labelDailyStartTime);
            m_xtraTabPageDaily.Controls.Add(m_timeEditDailyStartTime);
            m_xtraTabPageDaily.Name = "m_xtraTabPageDaily";
            m_xtraTabPageDaily.Size = new Size(505, 240);
            m_xtraTabPageDaily.Text = "Daily";
            // 
            // m_labelDaily
            // 
            m_labelDaily.AutoSize = true;
            m_labelDaily.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_labelDaily.Location = new Point(24, 24);
            m_labelDaily.Name = "m_labelDaily";
            m_labelDaily.Size = new Size(272, 13);
            m_labelDaily.TabIndex = 3;
            m_labelDaily.Text = "Automatically run InfoFlo Backup every day at:";
            // 
            // m_labelDailyStartTime
            // 
            m_labelDailyStartTime.AutoSize = true;
            m_labelDailyStartTime.Location = new Point(24, 57);
            m_labelDailyStartTime.Name = "m_labelDailyStartTime";
            m_labelDailyStartTime.Size = new Size(58, 13);
            m_labelDailyStartTime.TabIndex = 2;
            m_labelDailyStartTime.Text = "Start time:";
            // 
            // m_timeEditDailyStartTime
            // 
            m_timeEditDailyStartTime.EditValue = new DateTime(2013, 2, 26, 0, 0, 0, 0);
            m_timeEditDailyStartTime.Location = new Point(100, 54);
            m_timeEditDailyStartTime.Name = "m_timeEditDailyStartTime";
            m_timeEditDailyStartTime.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_timeEditDailyStartTime.Size = new Size(100, 20);
            m_timeEditDailyStartTime.TabIndex = 0;
            // 
            // m_xtraTabPageWeekly
            // 
            m_xtraTabPageWeekly.Controls.Add(m_checkEditWeeklyTuesday);
            m_xtraTabPageWeekly.Controls.Add(m_checkEditWeeklyWednesday);
            m_xtraTabPageWeekly.Controls.Add(m_checkEditWeeklyThursday);
            m_xtraTabPageWeekly.Controls.Add(m_checkEditWeeklyFriday);
            m_xtraTabPageWeekly.Controls.Add(m_checkEditWeeklySaturday);
            m_xtraTabPageWeekly.Controls.Add(m_checkEditWeeklySunday);
            m_xtraTabPageWeekly.Controls.Add(m_checkEditWeeklyMonday);
            m_xtraTabPageWeekly.Controls.Add(m_labelWeekly);
            m_xtraTabPageWeekly.Controls.Add(m_labelWeeklyStartTime);
            m_xtraTabPageWeekly.Controls.Add(m_timeEditWeeklyStartTime);
            m_xtraTabPageWeekly.Name = "m_xtraTabPageWeekly";
            m_xtraTabPageWeekly.Size = new Size(505, 240);
            m_xtraTabPageWeekly.Text = "Weekly";
            // 
            // m_checkEditWeeklyTuesday
            // 
            m_checkEditWeeklyTuesday.Location = new Point(222, 94);
            m_checkEditWeeklyTuesday.Name = "m_checkEditWeeklyTuesday";
            m_checkEditWeeklyTuesday.Properties.Caption = "Tuesday";
            m_checkEditWeeklyTuesday.Size = new Size(93, 19);
            m_checkEditWeeklyTuesday.TabIndex = 14;
            // 
            // m_checkEditWeeklyWednesday
            // 
            m_checkEditWeeklyWednesday.Location = new Point(321, 94);
            m_checkEditWeeklyWednesday.Name = "m_checkEditWeeklyWednesday";
            m_checkEditWeeklyWednesday.Properties.Caption = "Wednesday";
            m_checkEditWeeklyWednesday.Size = new Size(93, 19);
            m_checkEditWeeklyWednesday.TabIndex = 13;
            // 
            // m_checkEditWeeklyThursday
            // 
            m_checkEditWeeklyThursday.Location = new Point(24, 119);
            m_checkEditWeeklyThursday.Name = "m_checkEditWeeklyThursday";
            m_checkEditWeeklyThursday.Properties.Caption = "Thursday";
            m_checkEditWeeklyThursday.Size = new Size(93, 19);
            m_checkEditWeeklyThursday.TabIndex = 12;
            // 
            // m_checkEditWeeklyFriday
            // 
            m_checkEditWeeklyFriday.Location = new Point(123, 119);
            m_checkEditWeeklyFriday.Name = "m_checkEditWeeklyFriday";
            m_checkEditWeeklyFriday.Properties.Caption = "Friday";
            m_checkEditWeeklyFriday.Size = new Size(93, 19);
            m_checkEditWeeklyFriday.TabIndex = 11;
            // 
            // m_checkEditWeeklySaturday
            // 
            m_checkEditWeeklySaturday.Location = new Point(222, 119);
            m_checkEditWeeklySaturday.Name = "m_checkEditWeeklySaturday";
            m_checkEditWeeklySaturday.Properties.Caption = "Saturday";
            m_checkEditWeeklySaturday.Size = new Size(93, 19);
            m_checkEditWeeklySaturday.TabIndex = 10;
            // 
            // m_checkEditWeeklySunday
            // 
            m_checkEditWeeklySunday.Location = new Point(24, 94);
            m_checkEditWeeklySunday.Name = "m_checkEditWeeklySunday";
            m_checkEditWeeklySunday.Properties.Caption = "Sunday";
            m_checkEditWeeklySunday.Size = new Size(93, 19);
            m_checkEditWeeklySunday.TabIndex = 9;
            // 
            // m_checkEditWeeklyMonday
            // 
            m_checkEditWeeklyMonday.Location = new Point(123, 94);
            m_checkEditWeeklyMonday.Name = "m_checkEditWeeklyMonday";
            m_checkEditWeeklyMonday.Properties.Caption = "Monday";
            m_checkEditWeeklyMonday.Size = new Size(93, 19);
            m_checkEditWeeklyMonday.TabIndex = 7;
            // 
            // m_labelWeekly
            // 
            m_labelWeekly.AutoSize = true;
            m_labelWeekly.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_labelWeekly.Location = new Point(24, 24);
            m_labelWeekly.Name = "m_labelWeekly";
            m_labelWeekly.Size = new Size(281, 13);
            m_labelWeekly.TabIndex = 6;
            m_labelWeekly.Text = "Automatically run InfoFlo Backup every week at:";
            // 
            // m_labelWeeklyStartTime
            // 
            m_labelWeeklyStartTime.AutoSize = true;
            m_labelWeeklyStartTime.Location = new Point(24, 57);
            m_labelWeeklyStartTime.Name = "m_labelWeeklyStartTime";
            m_labelWeeklyStartTime.Size = new Size(58, 13);
            m_labelWeeklyStartTime.TabIndex = 5;
            m_labelWeeklyStartTime.Text = "Start time:";
            // 
            // m_timeEditWeeklyStartTime
            // 
            m_timeEditWeeklyStartTime.EditValue = new DateTime(2013, 2, 26, 0, 0, 0, 0);
            m_timeEditWeeklyStartTime.Location = new Point(100, 54);
            m_timeEditWeeklyStartTime.Name = "m_timeEditWeeklyStartTime";
            m_timeEditWeeklyStartTime.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_timeEditWeeklyStartTime.Size = new Size(100, 20);
            m_timeEditWeeklyStartTime.TabIndex = 4;
            // 
            // m_xtraTabPageMonthly
            // 
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthlyLast);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly31);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly30);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly29);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly28);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly22);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly23);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly27);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly24);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly26);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly25);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly21);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly15);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly16);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly20);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly17);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly19);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly18);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly10);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly8);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly9);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly6);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly7);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly4);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly5);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly14);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly2);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly3);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly11);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly12);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly1);
            m_xtraTabPageMonthly.Controls.Add(m_checkEditMonthly13);
            m_xtraTabPageMonthly.Controls.Add(m_labelMonthly);
            m_xtraTabPageMonthly.Controls.Add(m_labelMonthlyStartTime);
            m_xtraTabPageMonthly.Controls.Add(m_timeEditMonthlyStartTime);
            m_xtraTabPageMonthly.Name = "m_xtraTabPageMonthly";
            m_xtraTabPageMonthly.Size = new Size(505, 240);
            m_xtraTabPageMonthly.Text = "Monthly";
            // 
            // m_checkEditMonthlyLast
            // 
            m_checkEditMonthlyLast.Location = new Point(182, 194);
            m_checkEditMonthlyLast.Name = "m_checkEditMonthlyLast";
            m_checkEditMonthlyLast.Properties.Caption = "Last";
            m_checkEditMonthlyLast.Size = new Size(47, 19);
            m_checkEditMonthlyLast.TabIndex = 61;
            // 
            // m_checkEditMonthly31
            // 
            m_checkEditMonthly31.Location = new Point(129, 194);
            m_checkEditMonthly31.Name = "m_checkEditMonthly31";
            m_checkEditMonthly31.Properties.Caption = "31";
            m_checkEditMonthly31.Size = new Size(47, 19);
            m_checkEditMonthly31.TabIndex = 60;
            // 
            // m_checkEditMonthly30
            // 
            m_checkEditMonthly30.Location = new Point(76, 194);
            m_checkEditMonthly30.Name = "m_checkEditMonthly30";
            m_checkEditMonthly30.Properties.Caption = "30";
            m_checkEditMonthly30.Size = new Size(47, 19);
            m_checkEditMonthly30.TabIndex = 59;
            // 
            // m_checkEditMonthly29
            // 
            m_checkEditMonthly29.Location = new Point(24, 194);
            m_checkEditMonthly29.Name = "m_checkEditMonthly29";
            m_checkEditMonthly29.Properties.Caption = "29";
            m_checkEditMonthly29.Size = new Size(47, 19);
            m_checkEditMonthly29.TabIndex = 58;
            // 
            // m_checkEditMonthly28
            // 
            m_checkEditMonthly28.Location = new Point(341, 169);
            m_checkEditMonthly28.Name = "m_checkEditMonthly28";
            m_checkEditMonthly28.Properties.Caption = "28";
            m_checkEditMonthly28.Size = new Size(47, 19);
            m_checkEditMonthly28.TabIndex = 57;
            // 
            // m_checkEditMonthly22
            // 
            m_checkEditMonthly22.Location = new Point(24, 169);
            m_checkEditMonthly22.Name = "m_checkEditMonthly22";
            m_checkEditMonthly22.Properties.Caption = "22";
            m_checkEditMonthly22.Size = new Size(47, 19);
            m_checkEditMonthly22.TabIndex = 56;
            // 
            // m_checkEditMonthly23
            // 
            m_checkEditMonthly23.Location = new Point(76, 169);
            m_checkEditMonthly23.Name = "m_checkEditMonthly23";
            m_checkEditMonthly23.Properties.Caption = "23";
            m_checkEditMonthly23.Size = new Size(47, 19);
            m_checkEditMonthly23.TabIndex = 55;
            // 
            // m_checkEditMonthly27
            // 
            m_checkEditMonthly27.Location = new Point(289, 169);
            m_checkEditMonthly27.Name = "m_checkEditMonthly27";
            m_checkEditMonthly27.Properties.Caption = "27";
            m_checkEditMonthly27.Size = new Size(47, 19);
            m_checkEditMonthly27.TabIndex = 54;
            // 
            // m_checkEditMonthly24
            // 
            m_checkEditMonthly24.Location = new Point(129, 169);
            m_checkEditMonthly24.Name = "m_checkEditMonthly24";
            m_checkEditMonthly24.Properties.Caption = "24";
            m_checkEditMonthly24.Size = new Size(47, 19);
            m_checkEditMonthly24.TabIndex = 53;
            // 
            // m_checkEditMonthly26
            // 
            m_checkEditMonthly26.Location = new Point(235, 169);
            m_checkEditMonthly26.Name = "m_checkEditMonthly26";
            m_checkEditMonthly26.Properties.Caption = "26";
            m_checkEditMonthly26.Size = new Size(47, 19);
            m_checkEditMonthly26.TabIndex = 52;
            // 
            // m_checkEditMonthly25
            // 
            m_checkEditMonthly25.Location = new Point(182, 169);
            m_checkEditMonthly25.Name = "m_checkEditMonthly25";
            m_checkEditMonthly25.Properties.Caption = "25";
            m_checkEditMonthly25.Size = new Size(47, 19);
            m_checkEditMonthly25.TabIndex = 51;
            // 
            // m_checkEditMonthly21
            // 
            m_checkEditMonthly21.Location = new Point(341, 144);
            m_checkEditMonthly21.Name = "m_checkEditMonthly21";
            m_checkEditMonthly21.Properties.Caption = "21";
            m_checkEditMonthly21.Size = new Size(47, 19);
            m_checkEditMonthly21.TabIndex = 50;
            // 
            // m_checkEditMonthly15
            // 
            m_checkEditMonthly15.Location = new Point(24, 144);
            m_checkEditMonthly15.Name = "m_checkEditMonthly15";
            m_checkEditMonthly15.Properties.Caption = "15";
            m_checkEditMonthly15.Size = new Size(47, 19);
            m_checkEditMonthly15.TabIndex = 49;
            // 
            // m_checkEditMonthly16
            // 
            m_checkEditMonthly16.Location = new Point(76, 144);
            m_checkEditMonthly16.Name = "m_checkEditMonthly16";
            m_checkEditMonthly16.Properties.Caption = "16";
            m_checkEditMonthly16.Size = new Size(47, 19);
            m_checkEditMonthly16.TabIndex = 48;
            // 
            // m_checkEditMonthly20
            // 
            m_checkEditMonthly20.Location = new Point(289, 144);
            m_checkEditMonthly20.Name = "m_checkEditMonthly20";
            m_checkEditMonthly20.Properties.Caption = "20";
            m_checkEditMonthly20.Size = new Size(47, 19);
            m_checkEditMonthly20.TabIndex = 47;
            // 
            // m_checkEditMonthly17
            // 
            m_checkEditMonthly17.Location = new Point(129, 144);
            m_checkEditMonthly17.Name = "m_checkEditMonthly17";
            m_checkEditMonthly17.Properties.Caption = "17";
            m_checkEditMonthly17.Size = new Size(47, 19);
            m_checkEditMonthly17.TabIndex = 46;
            // 
            // m_checkEditMonthly19
            // 
            m_checkEditMonthly19.Location = new Point(235, 144);
            m_checkEditMonthly19.Name = "m_checkEditMonthly19";
            m_checkEditMonthly19.Properties.Caption = "19";
            m_checkEditMonthly19.Size = new Size(47, 19);
            m_checkEditMonthly19.TabIndex = 45;
            // 
            // m_checkEditMonthly18
            // 
            m_checkEditMonthly18.Location = new Point(182, 144);
            m_checkEditMonthly18.Name = "m_checkEditMonthly18";
            m_checkEditMonthly18.Properties.Caption = "18";
            m_checkEditMonthly18.Size = new Size(47, 19);
            m_checkEditMonthly18.TabIndex = 44;
            // 
            // m_checkEditMonthly10
            // 
            m_checkEditMonthly10.Location = new Point(129, 119);
            m_checkEditMonthly10.Name = "m_checkEditMonthly10";
            m_checkEditMonthly10.Properties.Caption = "10";
            m_checkEditMonthly10.Size = new Size(47, 19);
            m_checkEditMonthly10.TabIndex = 32;
            // 
            // m_checkEditMonthly8
            // 
            m_checkEditMonthly8.Location = new Point(24, 119);
            m_checkEditMonthly8.Name = "m_checkEditMonthly8";
            m_checkEditMonthly8.Properties.Caption = "8";
            m_checkEditMonthly8.Size = new Size(47, 19);
            m_checkEditMonthly8.TabIndex = 31;
            // 
            // m_checkEditMonthly9
            // 
            m_checkEditMonthly9.Location = new Point(76, 119);
            m_checkEditMonthly9.Name = "m_checkEditMonthly9";
            m_checkEditMonthly9.Properties.Caption = "9";
            m_checkEditMonthly9.Size = new Size(47, 19);
            m_checkEditMonthly9.TabIndex = 30;
            // 
            // m_checkEditMonthly6
            // 
            m_checkEditMonthly6.Location = new Point(289, 94);
            m_checkEditMonthly6.Name = "m_checkEditMonthly6";
            m_checkEditMonthly6.Properties.Caption = "6";
            m_checkEditMonthly6.Size = new Size(47, 19);
            m_checkEditMonthly6.TabIndex = 29;
            // 
            // m_checkEditMonthly7
            // 
            m_checkEditMonthly7.Location = new Point(341, 94);
            m_checkEditMonthly7.Name = "m_checkEditMonthly7";
            m_checkEditMonthly7.Properties.Caption = "7";
            m_checkEditMonthly7.Size = new Size(47, 19);
            m_checkEditMonthly7.TabIndex = 28;
            // 
            // m_checkEditMonthly4
            // 
            m_checkEditMonthly4.Location = new Point(182, 94);
            m_checkEditMonthly4.Name = "m_checkEditMonthly4";
            m_checkEditMonthly4.Properties.Caption = "4";
            m_checkEditMonthly4.Size = new Size(47, 19);
            m_checkEditMonthly4.TabIndex = 27;
            // 
            // m_checkEditMonthly5
            // 
            m_checkEditMonthly5.Location = new Point(235, 94);
            m_checkEditMonthly5.Name = "m_checkEditMonthly5";
            m_checkEditMonthly5.Properties.Caption = "5";
            m_checkEditMonthly5.Size = new Size(47, 19);
            m_checkEditMonthly5.TabIndex = 26;
            // 
            // m_checkEditMonthly14
            // 
            m_checkEditMonthly14.Location = new Point(341, 119);
            m_checkEditMonthly14.Name = "m_checkEditMonthly14";
            m_checkEditMonthly14.Properties.Caption = "14";
            m_checkEditMonthly14.Size = new Size(47, 19);
            m_checkEditMonthly14.TabIndex = 25;
            // 
            // m_checkEditMonthly2
            // 
            m_checkEditMonthly2.Location = new Point(76, 94);
            m_checkEditMonthly2.Name = "m_checkEditMonthly2";
            m_checkEditMonthly2.Properties.Caption = "2";
            m_checkEditMonthly2.Size = new Size(47, 19);
            m_checkEditMonthly2.TabIndex = 24;
            // 
            // m_checkEditMonthly3
            // 
            m_checkEditMonthly3.Location = new Point(129, 94);
            m_checkEditMonthly3.Name = "m_checkEditMonthly3";
            m_checkEditMonthly3.Properties.Caption = "3";
            m_checkEditMonthly3.Size = new Size(47, 19);
            m_checkEditMonthly3.TabIndex = 23;
            // 
            // m_checkEditMonthly11
            // 
            m_checkEditMonthly11.Location = new Point(182, 119);
            m_checkEditMonthly11.Name = "m_checkEditMonthly11";
            m_checkEditMonthly11.Properties.Caption = "11";
            m_checkEditMonthly11.Size = new Size(47, 19);
            m_checkEditMonthly11.TabIndex = 22;
            // 
            // m_checkEditMonthly12
            // 
            m_checkEditMonthly12.Location = new Point(235, 119);
            m_checkEditMonthly12.Name = "m_checkEditMonthly12";
            m_checkEditMonthly12.Properties.Caption = "12";
            m_checkEditMonthly12.Size = new Size(47, 19);
            m_checkEditMonthly12.TabIndex = 21;
            // 
            // m_checkEditMonthly1
            // 
            m_checkEditMonthly1.Location = new Point(24, 94);
            m_checkEditMonthly1.Name = "m_checkEditMonthly1";
            m_checkEditMonthly1.Properties.Caption = "1";
            m_checkEditMonthly1.Size = new Size(47, 19);
            m_checkEditMonthly1.TabIndex = 20;
            // 
            // m_checkEditMonthly13
            // 
            m_checkEditMonthly13.Location = new Point(289, 119);
            m_checkEditMonthly13.Name = "m_checkEditMonthly13";
            m_checkEditMonthly13.Properties.Caption = "13";
            m_checkEditMonthly13.Size = new Size(47, 19);
            m_checkEditMonthly13.TabIndex = 19;
            // 
            // m_labelMonthly
            // 
            m_labelMonthly.AutoSize = true;
            m_labelMonthly.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_labelMonthly.Location = new Point(24, 24);
            m_labelMonthly.Name = "m_labelMonthly";
            m_labelMonthly.Size = new Size(288, 13);
            m_labelMonthly.TabIndex = 17;
            m_labelMonthly.Text = "Automatically run InfoFlo Backup every month at:";
            // 
            // m_labelMonthlyStartTime
            // 
            m_labelMonthlyStartTime.AutoSize = true;
            m_labelMonthlyStartTime.Location = new Point(24, 57);
            m_labelMonthlyStartTime.Name = "m_labelMonthlyStartTime";
            m_labelMonthlyStartTime.Size = new Size(58, 13);
            m_labelMonthlyStartTime.TabIndex = 16;
            m_labelMonthlyStartTime.Text = "Start time:";
            // 
            // m_timeEditMonthlyStartTime
            // 
            m_timeEditMonthlyStartTime.EditValue = new DateTime(2013, 2, 26, 0, 0, 0, 0);
            m_timeEditMonthlyStartTime.Location = new Point(100, 54);
            m_timeEditMonthlyStartTime.Name = "m_timeEditMonthlyStartTime";
            m_timeEditMonthlyStartTime.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_timeEditMonthlyStartTime.Size = new Size(100, 20);
            m_timeEditMonthlyStartTime.TabIndex = 15;
            // 
            // m_xtraTabPageYearly
            // 
            m_xtraTabPageYearly.Controls.Add(m_dateEditYearly5);
            m_xtraTabPageYearly.Controls.Add(m_dateEditYearly4);
            m_xtraTabPageYearly.Controls.Add(m_dateEditYearly3);
            m_xtraTabPageYearly.Controls.Add(m_dateEditYearly2);
            m_xtraTabPageYearly.Controls.Add(m_labelYearlyDates);
            m_xtraTabPageYearly.Controls.Add(m_dateEditYearly1);
            m_xtraTabPageYearly.Controls.Add(m_labelYearly);
            m_xtraTabPageYearly.Controls.Add(m_labelYearlyStartTime);
            m_xtraTabPageYearly.Controls.Add(m_timeEditYearlyStartTime);
            m_xtraTabPageYearly.Name = "m_xtraTabPageYearly";
            m_xtraTabPageYearly.Size = new Size(505, 240);
            m_xtraTabPageYearly.Text = "Yearly";
            // 
            // m_dateEditYearly5
            // 
            m_dateEditYearly5.EditValue = null;
            m_dateEditYearly5.Location = new Point(100, 198);
            m_dateEditYearly5.Name = "m_dateEditYearly5";
            m_dateEditYearly5.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            m_dateEditYearly5.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_dateEditYearly5.Size = new Size(150, 20);
            m_dateEditYearly5.TabIndex = 28;
            // 
            // m_dateEditYearly4
            // 
            m_dateEditYearly4.EditValue = null;
            m_dateEditYearly4.Location = new Point(100, 172);
            m_dateEditYearly4.Name = "m_dateEditYearly4";
            m_dateEditYearly4.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            m_dateEditYearly4.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_dateEditYearly4.Size = new Size(150, 20);
            m_dateEditYearly4.TabIndex = 27;
            // 
            // m_dateEditYearly3
            // 
            m_dateEditYearly3.EditValue = null;
            m_dateEditYearly3.Location = new Point(100, 146);
            m_dateEditYearly3.Name = "m_dateEditYearly3";
            m_dateEditYearly3.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            m_dateEditYearly3.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_dateEditYearly3.Size = new Size(150, 20);
            m_dateEditYearly3.TabIndex = 26;
            // 
            // m_dateEditYearly2
            // 
            m_dateEditYearly2.EditValue = null;
            m_dateEditYearly2.Location = new Point(100, 120);
            m_dateEditYearly2.Name = "m_dateEditYearly2";
            m_dateEditYearly2.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            m_dateEditYearly2.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_dateEditYearly2.Size = new Size(150, 20);
            m_dateEditYearly2.TabIndex = 25;
            // 
            // m_labelYearlyDates
            // 
            m_labelYearlyDates.AutoSize = true;
            m_labelYearlyDates.Location = new Point(24, 97);
            m_labelYearlyDates.Name = "m_labelYearlyDates";
            m_labelYearlyDates.Size = new Size(39, 13);
            m_labelYearlyDates.TabIndex = 22;
            m_labelYearlyDates.Text = "Dates:";
            // 
            // m_dateEditYearly1
            // 
            m_dateEditYearly1.EditValue = null;
            m_dateEditYearly1.Location = new Point(100, 94);
            m_dateEditYearly1.Name = "m_dateEditYearly1";
            m_dateEditYearly1.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            m_dateEditYearly1.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_dateEditYearly1.Size = new Size(150, 20);
            m_dateEditYearly1.TabIndex = 21;
            // 
            // m_labelYearly
            // 
            m_labelYearly.AutoSize = true;
            m_labelYearly.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_labelYearly.Location = new Point(24, 24);
            m_labelYearly.Name = "m_labelYearly";
            m_labelYearly.Size = new Size(277, 13);
            m_labelYearly.TabIndex = 20;
            m_labelYearly.Text = "Automatically run InfoFlo Backup every year at:";
            // 
            // m_labelYearlyStartTime
            // 
            m_labelYearlyStartTime.AutoSize = true;
            m_labelYearlyStartTime.Location = new Point(24, 57);
            m_labelYearlyStartTime.Name = "m_labelYearlyStartTime";
            m_labelYearlyStartTime.Size = new Size(58, 13);
            m_labelYearlyStartTime.TabIndex = 19;
            m_labelYearlyStartTime.Text = "Start time:";
            // 
            // m_timeEditYearlyStartTime
            // 
            m_timeEditYearlyStartTime.EditValue = new DateTime(2013, 2, 26, 0, 0, 0, 0);
            m_timeEditYearlyStartTime.Location = new Point(100, 54);
            m_timeEditYearlyStartTime.Name = "m_timeEditYearlyStartTime";
            m_timeEditYearlyStartTime.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            m_timeEditYearlyStartTime.Size = new Size(100, 20);
            m_timeEditYearlyStartTime.TabIndex = 18;
            // 
            // CtrlScheduleConfig
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_xtraTabControl);
            Name = "CtrlScheduleConfig";
            Size = new Size(511, 246);
            ((ISupportInitialize)(m_xtraTabControl)).EndInit();
            m_xtraTabControl.ResumeLayout(false);
            m_xtraTabPageDaily.ResumeLayout(false);
            m_xtraTabPageDaily.PerformLayout();
            ((ISupportInitialize)(m_timeEditDailyStartTime.Properties)).EndInit();
            m_xtraTabPageWeekly.ResumeLayout(false);
            m_xtraTabPageWeekly.PerformLayout();
            ((ISupportInitialize)(m_checkEditWeeklyTuesday.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditWeeklyWednesday.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditWeeklyThursday.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditWeeklyFriday.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditWeeklySaturday.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditWeeklySunday.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditWeeklyMonday.Properties)).EndInit();
            ((ISupportInitialize)(m_timeEditWeeklyStartTime.Properties)).EndInit();
            m_xtraTabPageMonthly.ResumeLayout(false);
            m_xtraTabPageMonthly.PerformLayout();
            ((ISupportInitialize)(m_checkEditMonthlyLast.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly31.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly30.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly29.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly28.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly22.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly23.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly27.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly24.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly26.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly25.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly21.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly15.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly16.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly20.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly17.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly19.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly18.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly10.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly8.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly9.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly6.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly7.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly4.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly5.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly14.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly2.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly3.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly11.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly12.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly1.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditMonthly13.Properties)).EndInit();
            ((ISupportInitialize)(m_timeEditMonthlyStartTime.Properties)).EndInit();
            m_xtraTabPageYearly.ResumeLayout(false);
            m_xtraTabPageYearly.PerformLayout();
            ((ISupportInitialize)(m_dateEditYearly5.Properties.VistaTimeProperties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly5.Properties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly4.Properties.VistaTimeProperties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly4.Properties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly3.Properties.VistaTimeProperties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly3.Properties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly2.Properties.VistaTimeProperties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly2.Properties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly1.Properties.VistaTimeProperties)).EndInit();
            ((ISupportInitialize)(m_dateEditYearly1.Properties)).EndInit();
            ((ISupportInitialize)(m_timeEditYearlyStartTime.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Returns a new schedule object on every read; nothing is cached, so two reads give two
        /// separate objects built from the same editor values.
        /// </summary>
        public ISchedule Schedule
        {
            get
            {
                // LoadData disables the tab control to mark that there is no schedule, so null
                // here means "none" rather than an error.
                if (!m_xtraTabControl.Enabled)
                {
                    return null;
                }
                if (m_xtraTabControl.SelectedTabPage == m_xtraTabPageDaily)
                {
                    // The unboxing cast requires EditValue to hold a DateTime. Only its hour,
                    // minute and second reach the Time, and its date part is dropped: an editor
                    // showing 06:45:00 yields Time(6, 45, 0).
                    var time = (DateTime)m_timeEditDailyStartTime.EditValue;
                    return new DailySchedule(new Time(time.Hour, time.Minute, time.Second));
                }
                else if (m_xtraTabControl.SelectedTabPage == m_xtraTabPageWeekly)
                {
                    var time = (DateTime)m_timeEditWeeklyStartTime.EditValue;
                    // Days are added in Monday-to-Sunday order, regardless of where the boxes sit
                    // on the page. With none checked, the list is empty and is passed on as is.
                    IList<DayOfWeek> dayOfWeeks = new List<DayOfWeek>();
                    if (m_checkEditWeeklyMonday.Checked)
                    {
                        dayOfWeeks.Add(DayOfWeek.Monday);
                    }
                    if (m_checkEditWeeklyTuesday.Checked)
                    {
                        dayOfWeeks.Add(DayOfWeek.Tuesday);
                    }
                    if (m_checkEditWeeklyWednesday.Checked)
                    {
                        dayOfWeeks.Add(DayOfWeek.Wednesday);
                    }
                    if (m_checkEditWeeklyThursday.Checked)
                    {
                        dayOfWeeks.Add(DayOfWeek.Thursday);
                    }
                    if (m_checkEditWeeklyFriday.Checked)
                    {
                        dayOfWeeks.Add(DayOfWeek.Friday);
                    }
                    if (m_checkEditWeeklySaturday.Checked)
                    {
                        dayOfWeeks.Add(DayOfWeek.Saturday);
                    }
                    if (m_checkEditWeeklySunday.Checked)
                    {
                        dayOfWeeks.Add(DayOfWeek.Sunday);
                    }
                    return new WeeklySchedule(new Time(time.Hour, time.Minute, time.Second), dayOfWeeks);
                }
                else if (m_xtraTabControl.SelectedTabPage == m_xtraTabPageMonthly)
                {
                    var time = (DateTime)m_timeEditMonthlyStartTime.EditValue;
                    // Checks run from day 1 upward, so the list is always ascending: with 1, 15
                    // and Last checked it is [1, 15, 32].
                    IList<int> days = new List<int>();
                    if (m_checkEditMonthly1.Checked)
                        days.Add(1);
                    if (m_checkEditMonthly2.Checked)
                        days.Add(2);
                    if (m_checkEditMonthly3.Checked)
                        days.Add(3);
                    if (m_checkEditMonthly4.Checked)
                        days.Add(4);
                    if (m_checkEditMonthly5.Checked)
                        days.Add(5);
                    if (m_checkEditMonthly6.Checked)
                        days.Add(6);
                    if (m_checkEditMonthly7.Checked)
                        days.Add(7);
                    if (m_checkEditMonthly8.Checked)
                        days.Add(8);
                    if (m_checkEditMonthly9.Checked)
                        days.Add(9);
                    if (m_checkEditMonthly10.Checked)
                        days.Add(10);
                    if (m_checkEditMonthly11.Checked)
                        days.Add(11);
                    if (m_checkEditMonthly12.Checked)
                        days.Add(12);
                    if (m_checkEditMonthly13.Checked)
                        days.Add(13);
                    if (m_checkEditMonthly14.Checked)
                        days.Add(14);
                    if (m_checkEditMonthly15.Checked)
                        days.Add(15);
                    if (m_checkEditMonthly16.Checked)
                        days.Add(16);
                    if (m_checkEditMonthly17.Checked)
                        days.Add(17);
                    if (m_checkEditMonthly18.Checked)
                        days.Add(18);
                    if (m_checkEditMonthly19.Checked)
                        days.Add(19);
                    if (m_checkEditMonthly20.Checked)
                        days.Add(20);
                    if (m_checkEditMonthly21.Checked)
                        days.Add(21);
                    if (m_checkEditMonthly22.Checked)
                        days.Add(22);
                    if (m_checkEditMonthly23.Checked)
                        days.Add(23);
                    if (m_checkEditMonthly24.Checked)
                        days.Add(24);
                    if (m_checkEditMonthly25.Checked)
                        days.Add(25);
                    if (m_checkEditMonthly26.Checked)
                        days.Add(26);
                    if (m_checkEditMonthly27.Checked)
                        days.Add(27);
                    if (m_checkEditMonthly28.Checked)
                        days.Add(28);
                    if (m_checkEditMonthly29.Checked)
                        days.Add(29);
                    if (m_checkEditMonthly30.Checked)
                        days.Add(30);
                    if (m_checkEditMonthly31.Checked)
                        days.Add(31);
                    if (m_checkEditMonthlyLast.Checked)
                        days.Add(32);
                    // An empty day list is passed through when nothing is checked; this property
                    // does not reject it.
                    return new MonthlySchedule(new Time(time.Hour, time.Minute, time.Second), days);
                }
                else if (m_xtraTabControl.SelectedTabPage == m_xtraTabPageYearly)
                {
                    var time = (DateTime)m_timeEditYearlyStartTime.EditValue;
                    // Slots are read from 1 to 5 and empty ones are skipped, so gaps close up:
                    // dates only in slots 2 and 4 give a two-item list. The whole DateTime value
                    // from the picker is stored, year included.
                    IList<DateTime> dates = new List<DateTime>();
                    if (m_dateEditYearly1.DateTime != DateTime.MinValue)
                    {
                        dates.Add(m_dateEditYearly1.DateTime);
                    }
                    if (m_dateEditYearly2.DateTime != DateTime.MinValue)
                    {
                        dates.Add(m_dateEditYearly2.DateTime);
                    }
                    if (m_dateEditYearly3.DateTime != DateTime.MinValue)
                    {
                        dates.Add(m_dateEditYearly3.DateTime);
                    }
                    if (m_dateEditYearly4.DateTime != DateTime.MinValue)
                    {
                        dates.Add(m_dateEditYearly4.DateTime);
                    }
                    if (m_dateEditYearly5.DateTime != DateTime.MinValue)
                    {
                        dates.Add(m_dateEditYearly5.DateTime);
                    }
                    return new YearlySchedule(new Time(time.Hour, time.Minute, time.Second), dates);
                }
                else
                {
                    // Falls back to "no schedule" when the selected page matches none of the four.
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes a schedule into the editors of its matching page and enables the tab control; the
        /// other pages are left as they were.
        /// </summary>
        public void LoadData(ISchedule schedule)
        {
            if (schedule == null)
            {
                // A null schedule is routed through the Unknown type, which disables the control
                // so that Schedule reads back null.
                LoadData(ScheduleType.Unknown);
            }
            else
            {
                // Each cast relies on schedule.Type matching the concrete class. A Type outside
                // the four kinds falls to default and disables the control without touching any
                // page.
                switch (schedule.Type)
                {
                    case ScheduleType.Daily:
                        var dailySchedule = (DailySchedule)schedule;
                        m_xtraTabControl.SelectedTabPage = m_xtraTabPageDaily;
                        // The time editor needs a full DateTime, so the stored Time is shown as
                        // today's date at that time.
                        m_timeEditDailyStartTime.EditValue = ConvertTimeToDateTime(dailySchedule.Time);
                        m_xtraTabControl.Enabled = true;
                        break;
                    case ScheduleType.Weekly:
                        var weeklySchedule = (WeeklySchedule)schedule;
                        m_xtraTabControl.SelectedTabPage = m_xtraTabPageWeekly;
                        m_timeEditWeeklyStartTime.EditValue = ConvertTimeToDateTime(weeklySchedule.Time);
                        // Each box is set from whether its day appears in DayOfWeeks. Duplicates
                        // in the list are therefore harmless, and every box is rewritten, which
                        // clears ticks left from an earlier load.
                        m_checkEditWeeklyMonday.Checked = weeklySchedule.DayOfWeeks.Any(e => e == DayOfWeek.Monday);
                        m_checkEditWeeklyTuesday.Checked = weeklySchedule.DayOfWeeks.Any(e => e == DayOfWeek.Tuesday);
                        m_checkEditWeeklyWednesday.Checked = weeklySchedule.DayOfWeeks.Any(e => e == DayOfWeek.Wednesday);
                        m_checkEditWeeklyThursday.Checked = weeklySchedule.DayOfWeeks.Any(e => e == DayOfWeek.Thursday);
                        m_checkEditWeeklyFriday.Checked = weeklySchedule.DayOfWeeks.Any(e => e == DayOfWeek.Friday);
                        m_checkEditWeeklySaturday.Checked = weeklySchedule.DayOfWeeks.Any(e => e == DayOfWeek.Saturday);
                        m_checkEditWeeklySunday.Checked = weeklySchedule.DayOfWeeks.Any(e => e == DayOfWeek.Sunday);
                        m_xtraTabControl.Enabled = true;
                        break;
                    case ScheduleType.Monthly:
                        var monthlySchedule = (MonthlySchedule)schedule;
                        m_xtraTabControl.SelectedTabPage = m_xtraTabPageMonthly;
                        m_timeEditMonthlyStartTime.EditValue = ConvertTimeToDateTime(monthlySchedule.Time);
                        // Each of the 32 boxes is rewritten from membership in Days. Values
                        // outside 1 to 32 match no box, so they are not shown and would be missing
                        // from the next Schedule read.
                        m_checkEditMonthly1.Checked = monthlySchedule.Days.Any(e => e == 1);
                        m_checkEditMonthly2.Checked = monthlySchedule.Days.Any(e => e == 2);
                        m_checkEditMonthly3.Checked = monthlySchedule.Days.Any(e => e == 3);
                        m_checkEditMonthly4.Checked = monthlySchedule.Days.Any(e => e == 4);
                        m_checkEditMonthly5.Checked = monthlySchedule.Days.Any(e => e == 5);
                        m_checkEditMonthly6.Checked = monthlySchedule.Days.Any(e => e == 6);
                        m_checkEditMonthly7.Checked = monthlySchedule.Days.Any(e => e == 7);
                        m_checkEditMonthly8.Checked = monthlySchedule.Days.Any(e => e == 8);
                        m_checkEditMonthly9.Checked = monthlySchedule.Days.Any(e => e == 9);
                        m_checkEditMonthly10.Checked = monthlySchedule.Days.Any(e => e == 10);
                        m_checkEditMonthly11.Checked = monthlySchedule.Days.Any(e => e == 11);
                        m_checkEditMonthly12.Checked = monthlySchedule.Days.Any(e => e == 12);
                        m_checkEditMonthly13.Checked = monthlySchedule.Days.Any(e => e == 13);
                        m_checkEditMonthly14.Checked = monthlySchedule.Days.Any(e => e == 14);
                        m_checkEditMonthly15.Checked = monthlySchedule.Days.Any(e => e == 15);
                        m_checkEditMonthly16.Checked = monthlySchedule.Days.Any(e => e == 16);
                        m_checkEditMonthly17.Checked = monthlySchedule.Days.Any(e => e == 17);
                        m_checkEditMonthly18.Checked = monthlySchedule.Days.Any(e => e == 18);
                        m_checkEditMonthly19.Checked = monthlySchedule.Days.Any(e => e == 19);
                        m_checkEditMonthly20.Checked = monthlySchedule.Days.Any(e => e == 20);
                        m_checkEditMonthly21.Checked = monthlySchedule.Days.Any(e => e == 21);
                        m_checkEditMonthly22.Checked = monthlySchedule.Days.Any(e => e == 22);
                        m_checkEditMonthly23.Checked = monthlySchedule.Days.Any(e => e == 23);
                        m_checkEditMonthly24.Checked = monthlySchedule.Days.Any(e => e == 24);
                        m_checkEditMonthly25.Checked = monthlySchedule.Days.Any(e => e == 25);
                        m_checkEditMonthly26.Checked = monthlySchedule.Days.Any(e => e == 26);
                        m_checkEditMonthly27.Checked = monthlySchedule.Days.Any(e => e == 27);
                        m_checkEditMonthly28.Checked = monthlySchedule.Days.Any(e => e == 28);
                        m_checkEditMonthly29.Checked = monthlySchedule.Days.Any(e => e == 29);
                        m_checkEditMonthly30.Checked = monthlySchedule.Days.Any(e => e == 30);
                        m_checkEditMonthly31.Checked = monthlySchedule.Days.Any(e => e == 31);
                        // Day 32 maps back to the Last box, mirroring how Schedule writes it.
                        m_checkEditMonthlyLast.Checked = monthlySchedule.Days.Any(e => e == 32);
                        m_xtraTabControl.Enabled = true;
                        break;
                    case ScheduleType.Yearly:
                        var yearlySchedule = (YearlySchedule)schedule;
                        m_xtraTabControl.SelectedTabPage = m_xtraTabPageYearly;
                        m_timeEditYearlyStartTime.EditValue = ConvertTimeToDateTime(yearlySchedule.Time);
                        // Dates fill the slots in list order. With three dates, slots 4 and 5 get
                        // DateTime.MinValue, which Schedule skips. Any dates past the fifth are
                        // not shown and would be missing from the next Schedule read.
                        m_dateEditYearly1.DateTime = yearlySchedule.Dates.Count > 0 ? yearlySchedule.Dates[0] : DateTime.MinValue;
                        m_dateEditYearly2.DateTime = yearlySchedule.Dates.Count > 1 ? yearlySchedule.Dates[1] : DateTime.MinValue;
                        m_dateEditYearly3.DateTime = yearlySchedule.Dates.Count > 2 ? yearlySchedule.Dates[2] : DateTime.MinValue;
                        m_dateEditYearly4.DateTime = yearlySchedule.Dates.Count > 3 ? yearlySchedule.Dates[3] : DateTime.MinValue;
                        m_dateEditYearly5.DateTime = yearlySchedule.Dates.Count > 4 ? yearlySchedule.Dates[4] : DateTime.MinValue;
                        m_xtraTabControl.Enabled = true;
                        break;
                    default:
                        // Only Enabled changes here; every page keeps its current values.
                        m_xtraTabControl.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Selects a page and enables the control without writing any values, so the page shows
        /// whatever it last held or its designer defaults. Any type other than the four kinds
        /// disables the control instead.
        /// </summary>
        public void LoadData(ScheduleType scheduleType)
        {
            switch (scheduleType)
            {
                case ScheduleType.Daily:
                    m_xtraTabControl.SelectedTabPage = m_xtraTabPageDaily;
                    m_xtraTabControl.Enabled = true;
                    break;
                case ScheduleType.Weekly:
                    m_xtraTabControl.SelectedTabPage = m_xtraTabPageWeekly;
                    m_xtraTabControl.Enabled = true;
                    break;
                case ScheduleType.Monthly:
                    m_xtraTabControl.SelectedTabPage = m_xtraTabPageMonthly;
                    m_xtraTabControl.Enabled = true;
                    break;
                case ScheduleType.Yearly:
                    m_xtraTabControl.SelectedTabPage = m_xtraTabPageYearly;
                    m_xtraTabControl.Enabled = true;
                    break;
                default:
                    m_xtraTabControl.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Pairs a stored Time with today's date from DateTime.Now; only the time part matters,
        /// because Schedule drops the date again. For example, Time(14, 30, 5) becomes today at
        /// 14:30:05. Hour, Minute and Second must lie in DateTime's ranges (0–23, 0–59, 0–59), or
        /// the DateTime constructor throws ArgumentOutOfRangeException.
        /// </summary>
        private DateTime ConvertTimeToDateTime(Time time)
        {
            var now = DateTime.Now;
            return new DateTime(now.Year, now.Month, now.Day, time.Hour, time.Minute, time.Second);
        }
    }
}
