using DevExpress.Utils;
using System.ComponentModel;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI;

public partial class MainView
{
    private IContainer? components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(MainView));
        accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
        accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        aceRechnungsprozesse = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        aceDruckprozess = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        aceZeitplan = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        accordionControlElement2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        aceServiceConfiguration = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        accordionControlElementLogViewer = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        aceLogViewer = new DevExpress.XtraBars.Navigation.AccordionControlElement();
        behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(components);
        barTime = new DevExpress.XtraBars.BarStaticItem();
        barManager = new DevExpress.XtraBars.BarManager(components);
        bar3 = new DevExpress.XtraBars.Bar();
        barSageUser = new DevExpress.XtraBars.BarStaticItem();
        barDatasetName = new DevExpress.XtraBars.BarStaticItem();
        barSageVersion = new DevExpress.XtraBars.BarStaticItem();
        barSageConnectorVersion = new DevExpress.XtraBars.BarStaticItem();
        barAppVersion = new DevExpress.XtraBars.BarStaticItem();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        formAssistant1 = new DevExpress.XtraBars.FormAssistant();
        tcMain = new DevExpress.XtraTab.XtraTabControl();
        ((ISupportInitialize)accordionControl1).BeginInit();
        ((ISupportInitialize)behaviorManager1).BeginInit();
        ((ISupportInitialize)barManager).BeginInit();
        ((ISupportInitialize)tcMain).BeginInit();
        SuspendLayout();
        // 
        // accordionControl1
        // 
        accordionControl1.Dock = DockStyle.Left;
        accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { accordionControlElement1, accordionControlElement2, accordionControlElementLogViewer });
        accordionControl1.Location = new System.Drawing.Point(0, 0);
        accordionControl1.Name = "accordionControl1";
        accordionControl1.OptionsMinimizing.AllowMinimizeMode = DefaultBoolean.False;
        accordionControl1.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
        accordionControl1.Size = new System.Drawing.Size(195, 536);
        accordionControl1.TabIndex = 1;
        accordionControl1.ViewType = DevExpress.XtraBars.Navigation.AccordionControlViewType.HamburgerMenu;
        // 
        // accordionControlElement1
        // 
        accordionControlElement1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { aceRechnungsprozesse, aceDruckprozess, aceZeitplan });
        accordionControlElement1.Expanded = true;
        accordionControlElement1.Name = "accordionControlElement1";
        accordionControlElement1.Text = "Rechnungslauf";
        // 
        // aceRechnungsprozesse
        // 
        aceRechnungsprozesse.Appearance.Default.Font = new System.Drawing.Font("Tahoma", 10F);
        aceRechnungsprozesse.Appearance.Default.Options.UseFont = true;
        aceRechnungsprozesse.Height = 40;
        aceRechnungsprozesse.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("aceRechnungsprozesse.ImageOptions.SvgImage");
        aceRechnungsprozesse.Name = "aceRechnungsprozesse";
        aceRechnungsprozesse.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
        aceRechnungsprozesse.Text = "Rechnungsprozesse";
        aceRechnungsprozesse.Click += aceRechnungsprozesse_Click;
        // 
        // aceDruckprozess
        // 
        aceDruckprozess.Appearance.Default.Font = new System.Drawing.Font("Tahoma", 10F);
        aceDruckprozess.Appearance.Default.Options.UseFont = true;
        aceDruckprozess.Height = 40;
        aceDruckprozess.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("aceDruckprozess.ImageOptions.SvgImage");
        aceDruckprozess.Name = "aceDruckprozess";
        aceDruckprozess.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
        aceDruckprozess.Text = "Druckprozesse";
        aceDruckprozess.Click += aceDruckprozess_Click;
        // 
        // aceZeitplan
        // 
        aceZeitplan.Appearance.Default.Font = new System.Drawing.Font("Tahoma", 10F);
        aceZeitplan.Appearance.Default.Options.UseFont = true;
        aceZeitplan.Height = 40;
        aceZeitplan.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("aceZeitplan.ImageOptions.SvgImage");
        aceZeitplan.Name = "aceZeitplan";
        aceZeitplan.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
        aceZeitplan.Text = "Task-Manager";
        aceZeitplan.Click += aceZeitplan_Click;
        // 
        // accordionControlElement2
        // 
        accordionControlElement2.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { aceServiceConfiguration });
        accordionControlElement2.Expanded = true;
        accordionControlElement2.Name = "accordionControlElement2";
        accordionControlElement2.Text = "Ausführung";
        // 
        // aceServiceConfiguration
        // 
        aceServiceConfiguration.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("aceServiceConfiguration.ImageOptions.SvgImage");
        aceServiceConfiguration.Name = "aceServiceConfiguration";
        aceServiceConfiguration.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
        aceServiceConfiguration.Text = "Konfiguration";
        aceServiceConfiguration.Click += aceWindowsService_Click;
        // 
        // accordionControlElementLogViewer
        // 
        accordionControlElementLogViewer.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] { aceLogViewer });
        accordionControlElementLogViewer.Expanded = true;
        accordionControlElementLogViewer.Name = "accordionControlElementLogViewer";
        accordionControlElementLogViewer.Text = "Logging";
        // 
        // aceLogViewer
        // 
        aceLogViewer.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("aceLogViewer.ImageOptions.SvgImage");
        aceLogViewer.Name = "aceLogViewer";
        aceLogViewer.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
        aceLogViewer.Text = "Live-Viewer";
        aceLogViewer.Click += aceLogViewer_Click;
        // 
        // behaviorManager1
        // 
        behaviorManager1.SetBehaviors(barTime, new DevExpress.Utils.Behaviors.Behavior[] { DevExpress.Utils.Behaviors.Common.ClockBehavior.Create(typeof(DevExpress.XtraBars.Behaviors.ClockBehaviorSourceForBarStaticItem), new DevExpress.Utils.Behaviors.Common.TimeFormatOptions() { FontSizeDelta = 0 }, new DevExpress.Utils.Behaviors.Common.DateFormatOptions(), System.TimeSpan.Parse("00:00:00"), DevExpress.Utils.Behaviors.Common.DateTimeShowMode.Time) });
        // 
        // barTime
        // 
        barTime.Caption = "[TIME]";
        barTime.Id = 0;
        barTime.Name = "barTime";
        // 
        // barManager
        // 
        barManager.AllowCustomization = false;
        barManager.AllowMdiChildButtons = false;
        barManager.AllowMoveBarOnToolbar = false;
        barManager.AllowQuickCustomization = false;
        barManager.AllowShowToolbarsPopup = false;
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar3 });
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.Form = this;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barTime, barDatasetName, barSageVersion, barSageUser, barAppVersion, barSageConnectorVersion });
        barManager.MaxItemId = 6;
        barManager.StatusBar = bar3;
        // 
        // bar3
        // 
        bar3.BarName = "Statusleiste";
        bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        bar3.DockCol = 0;
        bar3.DockRow = 0;
        bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barTime), new DevExpress.XtraBars.LinkPersistInfo(barSageUser), new DevExpress.XtraBars.LinkPersistInfo(barDatasetName), new DevExpress.XtraBars.LinkPersistInfo(barSageVersion), new DevExpress.XtraBars.LinkPersistInfo(barSageConnectorVersion), new DevExpress.XtraBars.LinkPersistInfo(barAppVersion) });
        bar3.OptionsBar.AllowQuickCustomization = false;
        bar3.OptionsBar.DisableCustomization = true;
        bar3.OptionsBar.DrawDragBorder = false;
        bar3.OptionsBar.UseWholeRow = true;
        bar3.Text = "Statusleiste";
        // 
        // barSageUser
        // 
        barSageUser.Caption = "[SAGEUSER]";
        barSageUser.Id = 3;
        barSageUser.Name = "barSageUser";
        // 
        // barDatasetName
        // 
        barDatasetName.Caption = "[DATASET]";
        barDatasetName.Id = 1;
        barDatasetName.Name = "barDatasetName";
        // 
        // barSageVersion
        // 
        barSageVersion.Caption = "[SAGEVERSION]";
        barSageVersion.Id = 2;
        barSageVersion.Name = "barSageVersion";
        // 
        // barSageConnectorVersion
        // 
        barSageConnectorVersion.Caption = "[SAGECONNECTORVERSION]";
        barSageConnectorVersion.Id = 5;
        barSageConnectorVersion.Name = "barSageConnectorVersion";
        // 
        // barAppVersion
        // 
        barAppVersion.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
        barAppVersion.Caption = "[APPVERSION]";
        barAppVersion.Id = 4;
        barAppVersion.Name = "barAppVersion";
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new System.Drawing.Point(0, 0);
        barDockControlTop.Manager = barManager;
        barDockControlTop.Size = new System.Drawing.Size(1072, 0);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new System.Drawing.Point(0, 536);
        barDockControlBottom.Manager = barManager;
        barDockControlBottom.Size = new System.Drawing.Size(1072, 22);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        barDockControlLeft.Manager = barManager;
        barDockControlLeft.Size = new System.Drawing.Size(0, 536);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new System.Drawing.Point(1072, 0);
        barDockControlRight.Manager = barManager;
        barDockControlRight.Size = new System.Drawing.Size(0, 536);
        // 
        // tcMain
        // 
        tcMain.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
        tcMain.Dock = DockStyle.Fill;
        tcMain.Location = new System.Drawing.Point(195, 0);
        tcMain.Name = "tcMain";
        tcMain.Size = new System.Drawing.Size(877, 536);
        tcMain.TabIndex = 6;
        tcMain.Transition.AllowTransition = DefaultBoolean.True;
        tcMain.Transition.EasingMode = DevExpress.Data.Utils.EasingMode.EaseInOut;
        tcMain.Transition.TransitionType = new DevExpress.Utils.Animation.ZoomTransition();
        tcMain.CloseButtonClick += tcMain_CloseButtonClick;
        tcMain.Click += tcMain_Click;
        // 
        // MainView
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        behaviorManager1.SetBehaviors(this, new DevExpress.Utils.Behaviors.Behavior[] { DevExpress.Utils.Behaviors.Common.SnapWindowBehavior.Create(typeof(DevExpress.Utils.BehaviorSource.SnapWindowBehaviorSourceForForm), new DevExpress.Utils.Controls.SnapOptions() { SnapThreshold = 10, SnapToScreen = DefaultBoolean.True }) });
        ClientSize = new System.Drawing.Size(1072, 558);
        Controls.Add(tcMain);
        Controls.Add(accordionControl1);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        IconOptions.Image = Properties.Resources.desk;
        MinimumSize = new System.Drawing.Size(900, 500);
        Name = "MainView";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Desk • Automatischer Rechnungslauf";
        WindowState = FormWindowState.Maximized;
        Load += MainView_Load;
        ((ISupportInitialize)accordionControl1).EndInit();
        ((ISupportInitialize)behaviorManager1).EndInit();
        ((ISupportInitialize)barManager).EndInit();
        ((ISupportInitialize)tcMain).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private DevExpress.XtraBars.Navigation.AccordionControl accordionControl1;
    private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement1;
    private DevExpress.XtraBars.Navigation.AccordionControlElement aceRechnungsprozesse;
    private DevExpress.XtraBars.Navigation.AccordionControlElement aceDruckprozess;
    private DevExpress.XtraBars.Navigation.AccordionControlElement aceZeitplan;
    private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar bar3;
    private DevExpress.XtraBars.BarStaticItem barTime;
    private DevExpress.XtraBars.BarStaticItem barDatasetName;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.FormAssistant formAssistant1;
    private DevExpress.XtraTab.XtraTabControl tcMain;
    private DevExpress.XtraBars.BarStaticItem barSageVersion;
    private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement2;
    private DevExpress.XtraBars.Navigation.AccordionControlElement aceServiceConfiguration;
    private DevExpress.XtraBars.BarStaticItem barSageUser;
    private DevExpress.XtraBars.BarStaticItem barAppVersion;
    private DevExpress.XtraBars.BarStaticItem barSageConnectorVersion;
    private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementLogViewer;
    private DevExpress.XtraBars.Navigation.AccordionControlElement aceLogViewer;
}
