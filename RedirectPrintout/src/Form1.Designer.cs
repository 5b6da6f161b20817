namespace RedirectPrintout
{
    partial class Form1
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
            this.SelectPrinterBtn = new System.Windows.Forms.Button();
            this.ForwardToPrinter = new System.Windows.Forms.Label();
            this.PrinterName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CodePage = new System.Windows.Forms.TextBox();
            this.RestartServiceBtn = new System.Windows.Forms.Button();
            this.StartDoc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.EndDoc = new System.Windows.Forms.TextBox();
            this.XMLData = new System.Windows.Forms.CheckBox();
            this.VersionText = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.FoodServerCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.FoodServerCode2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.FoodServerCode3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.FoodServerCode4 = new System.Windows.Forms.TextBox();
            this.FoodServerCode5 = new System.Windows.Forms.TextBox();
            this.OrderList = new System.Windows.Forms.ListView();
            this.OrderCode = new System.Windows.Forms.ColumnHeader();
            this.ClientName = new System.Windows.Forms.ColumnHeader();
            this.OrderDate = new System.Windows.Forms.ColumnHeader();
            this.label10 = new System.Windows.Forms.Label();
            this.FolderPath = new System.Windows.Forms.TextBox();
            this.BrowseFolderBtn = new System.Windows.Forms.Button();
            this.BrowseForFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.MenuInTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MinimizeIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.PrintBtn = new System.Windows.Forms.Button();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.Margins = new System.Windows.Forms.TextBox();
            this.Client = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.Address = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.Telephone = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.FromDate = new System.Windows.Forms.DateTimePicker();
            this.ToDate = new System.Windows.Forms.DateTimePicker();
            this.RemoveBtn = new System.Windows.Forms.Button();
            this.MenuInTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // SelectPrinterBtn
            // 
            this.SelectPrinterBtn.Location = new System.Drawing.Point(244, 11);
            this.SelectPrinterBtn.Name = "SelectPrinterBtn";
            this.SelectPrinterBtn.Size = new System.Drawing.Size(25, 23);
            this.SelectPrinterBtn.TabIndex = 0;
            this.SelectPrinterBtn.Text = "...";
            this.SelectPrinterBtn.UseVisualStyleBackColor = true;
            this.SelectPrinterBtn.Click += new System.EventHandler(this.SelectPrinterBtn_Click);
            // 
            // ForwardToPrinter
            // 
            this.ForwardToPrinter.AutoSize = true;
            this.ForwardToPrinter.Location = new System.Drawing.Point(10, 16);
            this.ForwardToPrinter.Name = "ForwardToPrinter";
            this.ForwardToPrinter.Size = new System.Drawing.Size(90, 13);
            this.ForwardToPrinter.TabIndex = 1;
            this.ForwardToPrinter.Text = "Forward to Printer";
            // 
            // PrinterName
            // 
            this.PrinterName.Location = new System.Drawing.Point(105, 12);
            this.PrinterName.Name = "PrinterName";
            this.PrinterName.Size = new System.Drawing.Size(133, 20);
            this.PrinterName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(369, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Have you configured the firewall?";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(283, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Code Page";
            // 
            // CodePage
            // 
            this.CodePage.Location = new System.Drawing.Point(349, 12);
            this.CodePage.Name = "CodePage";
            this.CodePage.Size = new System.Drawing.Size(61, 20);
            this.CodePage.TabIndex = 8;
            this.CodePage.Text = "1253";
            // 
            // RestartServiceBtn
            // 
            this.RestartServiceBtn.Location = new System.Drawing.Point(436, 9);
            this.RestartServiceBtn.Name = "RestartServiceBtn";
            this.RestartServiceBtn.Size = new System.Drawing.Size(99, 24);
            this.RestartServiceBtn.TabIndex = 9;
            this.RestartServiceBtn.Text = "Restart Services";
            this.RestartServiceBtn.UseVisualStyleBackColor = true;
            this.RestartServiceBtn.Click += new System.EventHandler(this.RestartService_Click);
            // 
            // StartDoc
            // 
            this.StartDoc.Location = new System.Drawing.Point(105, 35);
            this.StartDoc.Multiline = true;
            this.StartDoc.Name = "StartDoc";
            this.StartDoc.Size = new System.Drawing.Size(67, 20);
            this.StartDoc.TabIndex = 10;
            this.StartDoc.Leave += new System.EventHandler(this.StartDoc_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(48, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Start Doc";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(51, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "End Doc";
            // 
            // EndDoc
            // 
            this.EndDoc.Location = new System.Drawing.Point(105, 58);
            this.EndDoc.Multiline = true;
            this.EndDoc.Name = "EndDoc";
            this.EndDoc.Size = new System.Drawing.Size(67, 20);
            this.EndDoc.TabIndex = 12;
            this.EndDoc.Leave += new System.EventHandler(this.EndDoc_Leave);
            // 
            // XMLData
            // 
            this.XMLData.AutoSize = true;
            this.XMLData.Location = new System.Drawing.Point(432, 152);
            this.XMLData.Name = "XMLData";
            this.XMLData.Size = new System.Drawing.Size(103, 17);
            this.XMLData.TabIndex = 15;
            this.XMLData.Text = "Read XML Data";
            this.XMLData.UseVisualStyleBackColor = true;
            this.XMLData.CheckedChanged += new System.EventHandler(this.XMLData_CheckedChanged);
            // 
            // VersionText
            // 
            this.VersionText.AutoSize = true;
            this.VersionText.Location = new System.Drawing.Point(178, 62);
            this.VersionText.Name = "VersionText";
            this.VersionText.Size = new System.Drawing.Size(42, 13);
            this.VersionText.TabIndex = 16;
            this.VersionText.Text = "Version";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(68, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Code";
            // 
            // FoodServerCode
            // 
            this.FoodServerCode.Location = new System.Drawing.Point(105, 81);
            this.FoodServerCode.Multiline = true;
            this.FoodServerCode.Name = "FoodServerCode";
            this.FoodServerCode.Size = new System.Drawing.Size(212, 20);
            this.FoodServerCode.TabIndex = 17;
            this.FoodServerCode.Leave += new System.EventHandler(this.FoodServerCode_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(68, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Code";
            // 
            // FoodServerCode2
            // 
            this.FoodServerCode2.Location = new System.Drawing.Point(323, 81);
            this.FoodServerCode2.Multiline = true;
            this.FoodServerCode2.Name = "FoodServerCode2";
            this.FoodServerCode2.Size = new System.Drawing.Size(212, 20);
            this.FoodServerCode2.TabIndex = 19;
            this.FoodServerCode2.Leave += new System.EventHandler(this.FoodServerCode2_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(68, 131);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Code";
            // 
            // FoodServerCode3
            // 
            this.FoodServerCode3.Location = new System.Drawing.Point(105, 104);
            this.FoodServerCode3.Multiline = true;
            this.FoodServerCode3.Name = "FoodServerCode3";
            this.FoodServerCode3.Size = new System.Drawing.Size(212, 20);
            this.FoodServerCode3.TabIndex = 21;
            this.FoodServerCode3.Leave += new System.EventHandler(this.FoodServerCode3_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 154);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "Margins ( l, r, t, b )";
            // 
            // FoodServerCode4
            // 
            this.FoodServerCode4.Location = new System.Drawing.Point(323, 104);
            this.FoodServerCode4.Multiline = true;
            this.FoodServerCode4.Name = "FoodServerCode4";
            this.FoodServerCode4.Size = new System.Drawing.Size(212, 20);
            this.FoodServerCode4.TabIndex = 23;
            this.FoodServerCode4.Leave += new System.EventHandler(this.FoodServerCode4_Leave);
            // 
            // FoodServerCode5
            // 
            this.FoodServerCode5.Location = new System.Drawing.Point(105, 127);
            this.FoodServerCode5.Multiline = true;
            this.FoodServerCode5.Name = "FoodServerCode5";
            this.FoodServerCode5.Size = new System.Drawing.Size(212, 20);
            this.FoodServerCode5.TabIndex = 25;
            this.FoodServerCode5.Leave += new System.EventHandler(this.FoodServerCode5_Leave);
            // 
            // OrderList
            // 
            this.OrderList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.OrderCode,
            this.ClientName,
            this.OrderDate});
            this.OrderList.FullRowSelect = true;
            this.OrderList.Location = new System.Drawing.Point(11, 234);
            this.OrderList.Name = "OrderList";
            this.OrderList.Size = new System.Drawing.Size(306, 236);
            this.OrderList.TabIndex = 27;
            this.OrderList.UseCompatibleStateImageBehavior = false;
            this.OrderList.View = System.Windows.Forms.View.Details;
            this.OrderList.SelectedIndexChanged += new System.EventHandler(this.OrderList_SelectedIndexChanged);
            this.OrderList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OrderList_MouseUp);
            // 
            // OrderCode
            // 
            this.OrderCode.Text = "Code";
            // 
            // ClientName
            // 
            this.ClientName.Text = "Client";
            // 
            // OrderDate
            // 
            this.OrderDate.Text = "Date";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(67, 178);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 13);
            this.label10.TabIndex = 29;
            this.label10.Text = "Folder";
            // 
            // FolderPath
            // 
            this.FolderPath.Location = new System.Drawing.Point(104, 174);
            this.FolderPath.Multiline = true;
            this.FolderPath.Name = "FolderPath";
            this.FolderPath.Size = new System.Drawing.Size(400, 20);
            this.FolderPath.TabIndex = 28;
            // 
            // BrowseFolderBtn
            // 
            this.BrowseFolderBtn.Location = new System.Drawing.Point(510, 173);
            this.BrowseFolderBtn.Name = "BrowseFolderBtn";
            this.BrowseFolderBtn.Size = new System.Drawing.Size(25, 23);
            this.BrowseFolderBtn.TabIndex = 30;
            this.BrowseFolderBtn.Text = "...";
            this.BrowseFolderBtn.UseVisualStyleBackColor = true;
            this.BrowseFolderBtn.Click += new System.EventHandler(this.BrowseFolderBtn_Click);
            // 
            // MenuInTray
            // 
            this.MenuInTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printMenuItem});
            this.MenuInTray.Name = "MenuInTray";
            this.MenuInTray.Size = new System.Drawing.Size(100, 26);
            // 
            // printMenuItem
            // 
            this.printMenuItem.Name = "printMenuItem";
            this.printMenuItem.Size = new System.Drawing.Size(99, 22);
            this.printMenuItem.Text = "Print";
            this.printMenuItem.Click += new System.EventHandler(this.printMenuItem_Click);
            // 
            // MinimizeIcon
            // 
            this.MinimizeIcon.ContextMenuStrip = this.MenuInTray;
            this.MinimizeIcon.Icon = this.Icon;
            this.MinimizeIcon.Text = "notifyIcon1";
            this.MinimizeIcon.Visible = true;
            this.MinimizeIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MinimizeIcon_MouseDoubleClick);
            // 
            // timer
            // 
            this.timer.Interval = 10000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // PrintBtn
            // 
            this.PrintBtn.Location = new System.Drawing.Point(11, 476);
            this.PrintBtn.Name = "PrintBtn";
            this.PrintBtn.Size = new System.Drawing.Size(306, 24);
            this.PrintBtn.TabIndex = 31;
            this.PrintBtn.Text = "Print Order";
            this.PrintBtn.UseVisualStyleBackColor = true;
            this.PrintBtn.Click += new System.EventHandler(this.PrintBtn_Click);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // Margins
            // 
            this.Margins.Location = new System.Drawing.Point(105, 150);
            this.Margins.Multiline = true;
            this.Margins.Name = "Margins";
            this.Margins.Size = new System.Drawing.Size(273, 20);
            this.Margins.TabIndex = 32;
            this.Margins.TextChanged += new System.EventHandler(this.Margins_TextChanged);
            this.Margins.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Margins_KeyUp);
            // 
            // Client
            // 
            this.Client.Location = new System.Drawing.Point(323, 251);
            this.Client.Multiline = true;
            this.Client.Name = "Client";
            this.Client.Size = new System.Drawing.Size(212, 20);
            this.Client.TabIndex = 34;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(323, 234);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 13);
            this.label9.TabIndex = 33;
            this.label9.Text = "Client";
            // 
            // Address
            // 
            this.Address.Location = new System.Drawing.Point(322, 295);
            this.Address.Multiline = true;
            this.Address.Name = "Address";
            this.Address.Size = new System.Drawing.Size(212, 20);
            this.Address.TabIndex = 36;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(322, 278);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 13);
            this.label11.TabIndex = 35;
            this.label11.Text = "Address";
            // 
            // Telephone
            // 
            this.Telephone.Location = new System.Drawing.Point(323, 340);
            this.Telephone.Multiline = true;
            this.Telephone.Name = "Telephone";
            this.Telephone.Size = new System.Drawing.Size(212, 20);
            this.Telephone.TabIndex = 38;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(323, 323);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 13);
            this.label12.TabIndex = 37;
            this.label12.Text = "Telephone";
            // 
            // FromDate
            // 
            this.FromDate.Location = new System.Drawing.Point(104, 200);
            this.FromDate.Name = "FromDate";
            this.FromDate.Size = new System.Drawing.Size(200, 20);
            this.FromDate.TabIndex = 39;
            this.FromDate.Value = new System.DateTime(2012, 2, 15, 16, 0, 48, 0);
            // 
            // ToDate
            // 
            this.ToDate.Location = new System.Drawing.Point(335, 200);
            this.ToDate.Name = "ToDate";
            this.ToDate.Size = new System.Drawing.Size(200, 20);
            this.ToDate.TabIndex = 40;
            // 
            // RemoveBtn
            // 
            this.RemoveBtn.Location = new System.Drawing.Point(323, 476);
            this.RemoveBtn.Name = "RemoveBtn";
            this.RemoveBtn.Size = new System.Drawing.Size(212, 24);
            this.RemoveBtn.TabIndex = 41;
            this.RemoveBtn.Text = "Remove services";
            this.RemoveBtn.UseVisualStyleBackColor = true;
            this.RemoveBtn.Click += new System.EventHandler(this.RemoveBtn_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 504);
            this.Controls.Add(this.RemoveBtn);
            this.Controls.Add(this.ToDate);
            this.Controls.Add(this.FromDate);
            this.Controls.Add(this.Telephone);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.Address);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.Client);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.Margins);
            this.Controls.Add(this.PrintBtn);
            this.Controls.Add(this.BrowseFolderBtn);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.FolderPath);
            this.Controls.Add(this.OrderList);
            this.Controls.Add(this.FoodServerCode5);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.FoodServerCode4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.FoodServerCode3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.FoodServerCode2);
            this.Controls.Add(this.FoodServerCode);
            this.Controls.Add(this.VersionText);
            this.Controls.Add(this.XMLData);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.EndDoc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.StartDoc);
            this.Controls.Add(this.RestartServiceBtn);
            this.Controls.Add(this.CodePage);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PrinterName);
            this.Controls.Add(this.ForwardToPrinter);
            this.Controls.Add(this.SelectPrinterBtn);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(562, 542);
            this.Name = "Form1";
            this.Text = "Printer Selection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Leave += new System.EventHandler(this.Form1_Leave);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.MenuInTray.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button SelectPrinterBtn;
        private System.Windows.Forms.Label ForwardToPrinter;
        private System.Windows.Forms.TextBox PrinterName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox CodePage;
        private System.Windows.Forms.Button RestartServiceBtn;
        private System.Windows.Forms.TextBox StartDoc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox EndDoc;
        private System.Windows.Forms.CheckBox XMLData;
        private System.Windows.Forms.Label VersionText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox FoodServerCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox FoodServerCode2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox FoodServerCode3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox FoodServerCode4;
        private System.Windows.Forms.TextBox FoodServerCode5;
        private System.Windows.Forms.ListView OrderList;
        private System.Windows.Forms.ColumnHeader OrderCode;
        private System.Windows.Forms.ColumnHeader ClientName;
        private System.Windows.Forms.ColumnHeader OrderDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox FolderPath;
        private System.Windows.Forms.Button BrowseFolderBtn;
        private System.Windows.Forms.FolderBrowserDialog BrowseForFolder;
        private System.Windows.Forms.ContextMenuStrip MenuInTray;
        private System.Windows.Forms.NotifyIcon MinimizeIcon;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem;
        private System.Windows.Forms.Button PrintBtn;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.TextBox Margins;
        private System.Windows.Forms.TextBox Client;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox Address;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox Telephone;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker FromDate;
        private System.Windows.Forms.DateTimePicker ToDate;
        private System.Windows.Forms.Button RemoveBtn;
    }
}
