namespace Obsalin
{
    partial class FrmSupercarrosCom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Category = new System.Windows.Forms.ComboBox();
            this.LimitResults = new System.Windows.Forms.TextBox();
            this.SaveToList = new Sunny.UI.UIComboTreeView();
            this.BtnAddList = new System.Windows.Forms.Button();
            this.BtnRefreshList = new System.Windows.Forms.Button();
            this.IsDebug = new System.Windows.Forms.CheckBox();
            this.IsLoadImages = new System.Windows.Forms.CheckBox();
            this.BtnProses = new System.Windows.Forms.Button();
            this.BtnContinue = new System.Windows.Forms.Button();
            this.BtnOtherOptions = new System.Windows.Forms.Button();
            this.BtnActions = new System.Windows.Forms.Button();
            this.BtnExportToExcel = new System.Windows.Forms.Button();
            this.Progres = new System.Windows.Forms.ProgressBar();
            this.Waiting = new System.Windows.Forms.Label();
            this.Browser = new Obsalin.Web.Browser();
            this.Result = new Obsalin.GridView<Obsalin.Models.Lead>();
            this.Log = new Obsalin.GridView<Obsalin.Models.Log>();
            this.TimerWaiting = new System.Windows.Forms.Timer(this.components);
            this.timerSaveSetting = new System.Windows.Forms.Timer(this.components);
            this.timerSaveToDb = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Category
            // 
            this.Category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Category.Location = new System.Drawing.Point(12, 12);
            this.Category.Name = "Category";
            this.Category.Size = new System.Drawing.Size(200, 21);
            // 
            // LimitResults
            // 
            this.LimitResults.Location = new System.Drawing.Point(218, 12);
            this.LimitResults.Name = "LimitResults";
            this.LimitResults.Size = new System.Drawing.Size(60, 20);
            // 
            // SaveToList
            // 
            this.SaveToList.Location = new System.Drawing.Point(12, 40);
            this.SaveToList.Name = "SaveToList";
            this.SaveToList.Size = new System.Drawing.Size(266, 90);
            // 
            // BtnAddList
            // 
            this.BtnAddList.Location = new System.Drawing.Point(12, 136);
            this.BtnAddList.Name = "BtnAddList";
            this.BtnAddList.Size = new System.Drawing.Size(130, 25);
            this.BtnAddList.Text = "Add list";
            // 
            // BtnRefreshList
            // 
            this.BtnRefreshList.Location = new System.Drawing.Point(148, 136);
            this.BtnRefreshList.Name = "BtnRefreshList";
            this.BtnRefreshList.Size = new System.Drawing.Size(130, 25);
            this.BtnRefreshList.Text = "Refresh lists";
            // 
            // IsDebug
            // 
            this.IsDebug.Location = new System.Drawing.Point(12, 167);
            this.IsDebug.Name = "IsDebug";
            this.IsDebug.Size = new System.Drawing.Size(130, 22);
            this.IsDebug.Text = "Debug";
            // 
            // IsLoadImages
            // 
            this.IsLoadImages.Location = new System.Drawing.Point(148, 167);
            this.IsLoadImages.Name = "IsLoadImages";
            this.IsLoadImages.Size = new System.Drawing.Size(130, 22);
            this.IsLoadImages.Text = "Load images";
            // 
            // BtnProses
            // 
            this.BtnProses.Location = new System.Drawing.Point(12, 195);
            this.BtnProses.Name = "BtnProses";
            this.BtnProses.Size = new System.Drawing.Size(266, 30);
            this.BtnProses.Text = "Start";
            // 
            // BtnContinue
            // 
            this.BtnContinue.Location = new System.Drawing.Point(12, 231);
            this.BtnContinue.Name = "BtnContinue";
            this.BtnContinue.Size = new System.Drawing.Size(85, 25);
            this.BtnContinue.Text = "Continue";
            // 
            // BtnOtherOptions
            // 
            this.BtnOtherOptions.Location = new System.Drawing.Point(12, 231);
            this.BtnOtherOptions.Name = "BtnOtherOptions";
            this.BtnOtherOptions.Size = new System.Drawing.Size(85, 25);
            this.BtnOtherOptions.Text = "Options";
            // 
            // BtnActions
            // 
            this.BtnActions.Location = new System.Drawing.Point(103, 231);
            this.BtnActions.Name = "BtnActions";
            this.BtnActions.Size = new System.Drawing.Size(85, 25);
            this.BtnActions.Text = "Actions";
            // 
            // BtnExportToExcel
            // 
            this.BtnExportToExcel.Location = new System.Drawing.Point(194, 231);
            this.BtnExportToExcel.Name = "BtnExportToExcel";
            this.BtnExportToExcel.Size = new System.Drawing.Size(84, 25);
            this.BtnExportToExcel.Text = "Excel";
            this.BtnExportToExcel.Visible = false;
            // 
            // Progres
            // 
            this.Progres.Location = new System.Drawing.Point(12, 262);
            this.Progres.Name = "Progres";
            this.Progres.Size = new System.Drawing.Size(266, 20);
            this.Progres.Visible = false;
            // 
            // Waiting
            // 
            this.Waiting.Location = new System.Drawing.Point(290, 12);
            this.Waiting.Name = "Waiting";
            this.Waiting.Size = new System.Drawing.Size(200, 20);
            this.Waiting.Text = "Please wait...";
            // 
            // Browser
            // 
            this.Browser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Browser.BackColor = System.Drawing.Color.White;
            this.Browser.Location = new System.Drawing.Point(290, 40);
            this.Browser.Name = "Browser";
            this.Browser.Size = new System.Drawing.Size(698, 242);
            // 
            // Result
            // 
            this.Result.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.Result.Location = new System.Drawing.Point(12, 294);
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.Size = new System.Drawing.Size(640, 334);
            // 
            // Log
            // 
            this.Log.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.Log.Location = new System.Drawing.Point(658, 294);
            this.Log.Name = "Log";
            this.Log.ReadOnly = true;
            this.Log.Size = new System.Drawing.Size(330, 334);
            // 
            // TimerWaiting
            // 
            this.TimerWaiting.Enabled = true;
            this.TimerWaiting.Interval = 1000;
            // 
            // timerSaveSetting
            // 
            this.timerSaveSetting.Interval = 30000;
            // 
            // timerSaveToDb
            // 
            this.timerSaveToDb.Interval = 60000;
            // 
            // FrmSupercarrosCom
            // 
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.Category);
            this.Controls.Add(this.LimitResults);
            this.Controls.Add(this.SaveToList);
            this.Controls.Add(this.BtnAddList);
            this.Controls.Add(this.BtnRefreshList);
            this.Controls.Add(this.IsDebug);
            this.Controls.Add(this.IsLoadImages);
            this.Controls.Add(this.BtnProses);
            this.Controls.Add(this.BtnContinue);
            this.Controls.Add(this.BtnOtherOptions);
            this.Controls.Add(this.BtnActions);
            this.Controls.Add(this.BtnExportToExcel);
            this.Controls.Add(this.Progres);
            this.Controls.Add(this.Waiting);
            this.Controls.Add(this.Browser);
            this.Controls.Add(this.Result);
            this.Controls.Add(this.Log);
            this.Name = "FrmSupercarrosCom";
            this.Text = "supercarros.com";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox Category;
        private System.Windows.Forms.TextBox LimitResults;
        private Sunny.UI.UIComboTreeView SaveToList;
        private System.Windows.Forms.Button BtnAddList;
        private System.Windows.Forms.Button BtnRefreshList;
        private System.Windows.Forms.CheckBox IsDebug;
        private System.Windows.Forms.CheckBox IsLoadImages;
        private System.Windows.Forms.Button BtnProses;
        private System.Windows.Forms.Button BtnContinue;
        private System.Windows.Forms.Button BtnOtherOptions;
        private System.Windows.Forms.Button BtnActions;
        private System.Windows.Forms.Button BtnExportToExcel;
        private System.Windows.Forms.ProgressBar Progres;
        private System.Windows.Forms.Label Waiting;
        private Obsalin.Web.Browser Browser;
        private Obsalin.GridView<Obsalin.Models.Lead> Result;
        private Obsalin.GridView<Obsalin.Models.Log> Log;
        private System.Windows.Forms.Timer TimerWaiting;
        private System.Windows.Forms.Timer timerSaveSetting;
        private System.Windows.Forms.Timer timerSaveToDb;
    }
}
