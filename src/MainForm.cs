/*
 * Main window of a FAQ editor that keeps a tree of topics and questions in a Jet (.mdb) database
 * reached through OLE DB, and shows the selected question's RTF answer beside the tree. The
 * constructor restores window geometry and the database path from a SOAP-serialized faqbuilder.ini
 * next to the executable. Load builds the connection string and FillTree reads the whole
 * hierarchy, and Closed writes the settings back. Each tree node made here keeps its row id in Tag
 * and its kind in ImageIndex (0 topic, 1 question), and the menu handlers read these instead of
 * querying again. All handlers share one connection, opening it only around their own commands and
 * closing it in finally blocks.
 */
namespace FAQBuilder
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.Data.OleDb;

	/// <summary>
	/// Класс MainForm. Главная форма FAQ-Builder.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region Объявление переменных, констант, объектов
		// Пути расположения файлов в переменную
		private static string connPath = @"FAQBase.mdb";

		//Строку подключения к базе данных стандартного пути
		private string connString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
			"Data Source=" + connPath +";Jet OLEDB:Database Password=<database-password>";
			
		/// <summary>
		/// Объявление SQL-селекта для вывода ответа на вопрос.
		/// </summary>
		private const string strSqlCmdAnswer = "SELECT AnswerText FROM FAQTable WHERE (NodeID = ?)";

		/// <summary>
		/// SQL-Запрос Добавления темы, вопроса в таблицу
		/// </summary>
		private const string addCmd = 
			"INSERT INTO FAQTable(AnswerText, NodeName, NodeType, ParentID) "+
			"VALUES (?, ?, ?, ?)";

		#endregion
	
		#region Объявление компонентов на форме
		private System.Windows.Forms.TreeView treeContents;
		private System.Windows.Forms.ImageList imageTree;
		/// <summary>
		/// Read-only RTF view of the selected question's answer; text changes only through the
		/// NewQuestion dialog in EditAnswer.
		/// </summary>
		private System.Windows.Forms.RichTextBox FAQTextBox;
		private System.Windows.Forms.StatusBar FAQBuilder_statusBar;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Splitter splitter1;
		private TD.SandBar.SandBarManager sandBarManager1;
		private TD.SandBar.ToolBarContainer leftSandBarDock;
		private TD.SandBar.ToolBarContainer rightSandBarDock;
		private TD.SandBar.ToolBarContainer bottomSandBarDock;
		private TD.SandBar.ToolBarContainer topSandBarDock;
		private TD.SandBar.MenuBar menuBar1;
		private TD.SandBar.MenuBarItem mItFile;
		private TD.SandBar.MenuBarItem mItEdit;
		private TD.SandBar.ToolBar toolBar1;
		private TD.SandBar.MenuButtonItem mItExit;
		private TD.SandBar.MenuButtonItem mItDel;
		private TD.SandBar.MenuButtonItem mItNewSubj;
		private TD.SandBar.MenuButtonItem mItNewQuest;
		private TD.SandBar.MenuButtonItem mItEditAnswer;
		private TD.SandBar.ButtonItem butItemExit;
		private TD.SandBar.ButtonItem butItemNewSubj;
		private TD.SandBar.ButtonItem butItNewQuest;
		private TD.SandBar.ButtonItem butItemEditAnswer;
		private TD.SandBar.ButtonItem butItemDel;
		private TD.SandBar.MenuBarItem mItHelp;
		private TD.SandBar.MenuButtonItem mItHelpCon;
		private TD.SandBar.MenuButtonItem mItAbaut;
		private TD.SandBar.ButtonItem butItemHelp;
		private TD.SandBar.MenuButtonItem mItEditSubj;
		private TD.SandBar.MenuButtonItem mItImport;
		private TD.SandBar.MenuButtonItem mItExport;
		private System.Windows.Forms.OpenFileDialog openBase;
		private System.Windows.Forms.SaveFileDialog saveBase;
		/// <summary>
		/// Shared by every database method below and closed between operations; MainForm_Load or
		/// mItImport_Activate must set its connection string before it is first opened.
		/// </summary>
		private OleDbConnection oleDbConnection1 =
			new System.Data.OleDb.OleDbConnection();
		#endregion

		#region Конструкторы

		/// <summary>
		/// Конструктор Формы.
		/// </summary>
		public MainForm()
		{
			#region Регистрация встроенных в компонент обработчиков событий
			//
			// Требуется для поддержки конструктора форм Windows
			//
			InitializeComponent();
			#endregion
		
			// Проверка существования файла и заполнение конфигурации
			string iniPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "faqbuilder.ini");
			// The settings file is optional: without it the form keeps the designer position 90,90
			// and the default relative FAQBase.mdb path.
			if (File.Exists(iniPath))
			{
				Configuration.AppConiguration appCon = null; 
				Stream fs = File.OpenRead(iniPath);
				try
				{
					SoapFormatter formatter = new SoapFormatter();
					// A deserialization error is shown and rethrown after the stream is closed, so
					// a damaged faqbuilder.ini stops the form from being created.
					appCon = (Configuration.AppConiguration) formatter.Deserialize(fs);                    
				}
				catch (SerializationException e)
				{
					MessageBox.Show("Ошибка загрузки файла конфигурации. Причина: " + e.Message, "Ошибка",MessageBoxButtons.OK, MessageBoxIcon.Error);
					throw;
				}
				finally
				{
					fs.Close();
				}
				this.WindowState = appCon.WinState;
				// For a maximized window only the state is restored and the saved bounds are
				// skipped.
				if (this.WindowState != FormWindowState.Maximized)
				{
					this.Location = appCon.WinLocation;
					this.Height = appCon.FormHeight;
					this.Width = appCon.FormWidth;
				}
				// The saved path replaces the static connPath only if that file still exists; this
				// must run before MainForm_Load, which builds the connection string from connPath.
				if (File.Exists(appCon.connectPath))connPath = appCon.connectPath;
			}
		}
		#endregion

		#region Деструктор Dispose
		/// <summary>
		/// Очистить все используемые ресурсы.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Код, автоматически сгенерированный конструктором форм Windows

		/// <summary>
		/// Требуемый метод для поддержки конструктора - не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.treeContents = new System.Windows.Forms.TreeView();
			this.imageTree = new System.Windows.Forms.ImageList(this.components);
			this.FAQTextBox = new System.Windows.Forms.RichTextBox();
			this.FAQBuilder_statusBar = new System.Windows.Forms.StatusBar();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.sandBarManager1 = new TD.SandBar.SandBarManager();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.menuBar1 = new TD.SandBar.MenuBar();
			this.mItFile = new TD.SandBar.MenuBarItem();
			this.mItImport = new TD.SandBar.MenuButtonItem();
			this.mItExport = new TD.SandBar.MenuButtonItem();
			this.mItExit = new TD.SandBar.MenuButtonItem();
			this.mItEdit = new TD.SandBar.MenuBarItem();
			this.mItNewSubj = new TD.SandBar.MenuButtonItem();
			this.mItNewQuest = new TD.SandBar.MenuButtonItem();
			this.mItEditAnswer = new TD.SandBar.MenuButtonItem();
			this.mItEditSubj = new TD.SandBar.MenuButtonItem();
			this.mItDel = new TD.SandBar.MenuButtonItem();
			this.mItHelp = new TD.SandBar.MenuBarItem();
			this.mItHelpCon = new TD.SandBar.MenuButtonItem();
			this.mItAbaut = new TD.SandBar.MenuButtonItem();
			this.toolBar1 = new TD.SandBar.ToolBar();
			this.butItemExit = new TD.SandBar.ButtonItem();
			this.butItemNewSubj = new TD.SandBar.ButtonItem();
			this.butItNewQuest = new TD.SandBar.ButtonItem();
			this.butItemEditAnswer = new TD.SandBar.ButtonItem();
			this.butItemDel = new TD.SandBar.ButtonItem();
			this.butItemHelp = new TD.SandBar.ButtonItem();
			this.openBase = new System.Windows.Forms.OpenFileDialog();
			this.saveBase = new System.Windows.Forms.SaveFileDialog();
			this.topSandBarDock.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeContents
			// 
			this.treeContents.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeContents.ImageList = this.imageTree;
			this.treeContents.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.treeContents.Indent = 19;
			this.treeContents.ItemHeight = 16;
			this.treeContents.LabelEdit = true;
			this.treeContents.Location = new System.Drawing.Point(0, 50);
			this.treeContents.Name = "treeContents";
			this.treeContents.Size = new System.Drawing.Size(176, 455);
			this.treeContents.TabIndex = 0;
			this.treeContents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeContents_MouseUp);
			this.treeContents.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeContents_AfterSelect);
			this.treeContents.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeContents_AfterLabelEdit);
			// 
			// imageTree
			// 
			this.imageTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imageTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTree.ImageStream")));
			this.imageTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FAQTextBox
			// 
			this.FAQTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FAQTextBox.Location = new System.Drawing.Point(179, 50);
			this.FAQTextBox.Name = "FAQTextBox";
			this.FAQTextBox.ReadOnly = true;
			this.FAQTextBox.Size = new System.Drawing.Size(613, 455);
			this.FAQTextBox.TabIndex = 2;
			this.FAQTextBox.Text = "";
			// 
			// FAQBuilder_statusBar
			// 
			this.FAQBuilder_statusBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.FAQBuilder_statusBar.Location = new System.Drawing.Point(0, 505);
			this.FAQBuilder_statusBar.Name = "FAQBuilder_statusBar";
			this.FAQBuilder_statusBar.Size = new System.Drawing.Size(792, 16);
			this.FAQBuilder_statusBar.TabIndex = 3;
			// 
			// splitter1
			// 
			this.splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.splitter1.Location = new System.Drawing.Point(176, 50);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 455);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// sandBarManager1
			// 
			this.sandBarManager1.BottomContainer = this.bottomSandBarDock;
			this.sandBarManager1.LeftContainer = this.leftSandBarDock;
			this.sandBarManager1.OwnerForm = this;
			this.sandBarManager1.RightContainer = this.rightSandBarDock;
			this.sandBarManager1.TopContainer = this.topSandBarDock;
			// 
			// leftSandBarDock
			// 
			this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSandBarDock.Location = new System.Drawing.Point(0, 50);
			this.leftSandBarDock.Manager = this.sandBarManager1;
			this.leftSandBarDock.Name = "leftSandBarDock";
			this.leftSandBarDock.Size = new System.Drawing.Size(0, 471);
			this.leftSandBarDock.TabIndex = 5;
			// 
			// rightSandBarDock
			// 
			this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandBarDock.Location = new System.Drawing.Point(792, 50);
			this.rightSandBarDock.Manager = this.sandBarManager1;
			this.rightSandBarDock.Name = "rightSandBarDock";
			this.rightSandBarDock.Size = new System.Drawing.Size(0, 471);
			this.rightSandBarDock.TabIndex = 6;
			// 
			// bottomSandBarDock
			// 
			this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomSandBarDock.Location = new System.Drawing.Point(0, 521);
			this.bottomSandBarDock.Manager = this.sandBarManager1;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			this.bottomSandBarDock.Size = new System.Drawing.Size(792, 0);
			this.bottomSandBarDock.TabIndex = 7;
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.Add(this.menuBar1);
			this.topSandBarDock.Controls.Add(this.toolBar1);
			this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
			this.topSandBarDock.Manager = this.sandBarManager1;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.Size = new System.Drawing.Size(792, 50);
			this.topSandBarDock.TabIndex = 8;
			// 
			// menuBar1
			// 
			this.menuBar1.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				this.mItFile,
																				this.mItEdit,
																				this.mItHelp});
			this.menuBar1.Guid = new System.Guid("bf805a1d-5ee3-4f26-aafa-0a1cd5f08072");
			this.menuBar1.Location = new System.Drawing.Point(2, 0);
			this.menuBar1.Name = "menuBar1";
			this.menuBar1.Size = new System.Drawing.Size(790, 24);
			this.menuBar1.TabIndex = 0;
			// 
			// mItFile
			// 
			this.mItFile.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				this.mItImport,
																				this.mItExport,
																				this.mItExit});
			this.mItFile.Text = "Файл";
			// 
			// mItImport
			// 
			this.mItImport.Icon = ((System.Drawing.Icon)(resources.GetObject("mItImport.Icon")));
			this.mItImport.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mItImport.Text = "Открыть";
			this.mItImport.Activate += new System.EventHandler(this.mItImport_Activate);
			// 
			// mItExport
			// 
			this.mItExport.Icon = ((System.Drawing.Icon)(resources.GetObject("mItExport.Icon")));
			this.mItExport.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mItExport.Text = "Экспорт";
			this.mItExport.Activate += new System.EventHandler(this.mItExport_Activate);
			// 
			// mItExit
			// 
			this.mItExit.BeginGroup = true;
			this.mItExit.Icon = ((System.Drawing.Icon)(resources.GetObject("mItExit.Icon")));
			this.mItExit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.mItExit.Text = "Выход";
			this.mItExit.Activate += new System.EventHandler(this.menuItem_Exit_Click);
			// 
			// mItEdit
			// 
			this.mItEdit.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				this.mItNewSubj,
																				this.mItNewQuest,
																				this.mItEditAnswer,
																				this.mItEditSubj,
																				this.mItDel});
			this.mItEdit.Text = "Редактирование";
			// 
			// mItNewSubj
			// 
			this.mItNewSubj.Icon = ((System.Drawing.Icon)(resources.GetObject("mItNewSubj.Icon")));
			this.mItNewSubj.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mItNewSubj.Text = "Создать новую тему";
			this.mItNewSubj.Activate += new System.EventHandler(this.menuItem_NewSubj_Click);
			// 
			// mItNewQuest
			// 
			this.mItNewQuest.Icon = ((System.Drawing.Icon)(resources.GetObject("mItNewQuest.Icon")));
			this.mItNewQuest.Shortcut = System.Windows.Forms.Shortcut.Ins;
			this.mItNewQuest.Text = "Создать вопрос";
			this.mItNewQuest.Activate += new System.EventHandler(this.menuItem_NewQuest_Click);
			// 
			// mItEditAnswer
			// 
			this.mItEditAnswer.BeginGroup = true;
			this.mItEditAnswer.Icon = ((System.Drawing.Icon)(resources.GetObject("mItEditAnswer.Icon")));
			this.mItEditAnswer.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			this.mItEditAnswer.Text = "Редактировать ответ";
			this.mItEditAnswer.Activate += new System.EventHandler(this.menuItem_EditAnswer_Click);
			// 
			// mItEditSubj
			// 
			this.mItEditSubj.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.mItEditSubj.Text = "Редактировать тему";
			this.mItEditSubj.Activate += new System.EventHandler(this.mItEditSubj_Activate);
			// 
			// mItDel
			// 
			this.mItDel.BeginGroup = true;
			this.mItDel.Icon = ((System.Drawing.Icon)(resources.GetObject("mItDel.Icon")));
			this.mItDel.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.mItDel.Text = "Удалить";
			this.mItDel.Activate += new System.EventHandler(this.menuItem_Delete_Click);
			// 
			// mItHelp
			// 
			this.mItHelp.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																				this.mItHelpCon,
																				this.mItAbaut});
			this.mItHelp.Text = "Справка";
			// 
			// mItHelpCon
			// 
			this.mItHelpCon.Icon = ((System.Drawing.Icon)(resources.GetObject("mItHelpCon.Icon")));
			this.mItHelpCon.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mItHelpCon.Text = "Содержание";
			this.mItHelpCon.Activate += new System.EventHandler(this.mItHelpCon_Activate);
			// 
			// mItAbaut
			// 
			this.mItAbaut.BeginGroup = true;
			this.mItAbaut.Icon = ((System.Drawing.Icon)(resources.GetObject("mItAbaut.Icon")));
			this.mItAbaut.Text = "О FAQ-Builder...";
			this.mItAbaut.Activate += new System.EventHandler(this.mItAbaut_Activate);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				this.butItemExit,
																				this.butItemNewSubj,
																				this.butItNewQuest,
																				this.butItemEditAnswer,
																				this.butItemDel,
																				this.butItemHelp});
			this.toolBar1.DockLine = 1;
			this.toolBar1.DrawActionsButton = false;
			this.toolBar1.Guid = new System.Guid("2a1141a4-7986-4d47-997e-a2ea980fe5c0");
			this.toolBar1.Location = new System.Drawing.Point(2, 24);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Size = new System.Drawing.Size(178, 26);
			this.toolBar1.TabIndex = 1;
			this.toolBar1.Text = "toolBar1";
			// 
			// butItemExit
			// 
			this.butItemExit.BuddyMenu = this.mItExit;
			this.butItemExit.Icon = ((System.Drawing.Icon)(resources.GetObject("butItemExit.Icon")));
			this.butItemExit.ToolTipText = "Выход из программы";
			// 
			// butItemNewSubj
			// 
			this.butItemNewSubj.BeginGroup = true;
			this.butItemNewSubj.BuddyMenu = this.mItNewSubj;
			this.butItemNewSubj.Icon = ((System.Drawing.Icon)(resources.GetObject("butItemNewSubj.Icon")));
			this.butItemNewSubj.ToolTipText = "Создать новую тему";
			// 
			// butItNewQuest
			// 
			this.butItNewQuest.BuddyMenu = this.mItNewQuest;
			this.butItNewQuest.Icon = ((System.Drawing.Icon)(resources.GetObject("butItNewQuest.Icon")));
			this.butItNewQuest.ToolTipText = "Создать вопрос в теме";
			// 
			// butItemEditAnswer
			// 
			this.butItemEditAnswer.BeginGroup = true;
			this.butItemEditAnswer.BuddyMenu = this.mItEditAnswer;
			this.butItemEditAnswer.Icon = ((System.Drawing.Icon)(resources.GetObject("butItemEditAnswer.Icon")));
			this.butItemEditAnswer.ToolTipText = "Редактировать ответ";
			// 
			// butItemDel
			// 
			this.butItemDel.BeginGroup = true;
			this.butItemDel.BuddyMenu = this.mItDel;
			this.butItemDel.Icon = ((System.Drawing.Icon)(resources.GetObject("butItemDel.Icon")));
			this.butItemDel.ToolTipText = "Удалить вопрос или тему";
			// 
			// butItemHelp
			// 
			this.butItemHelp.BeginGroup = true;
			this.butItemHelp.BuddyMenu = this.mItHelpCon;
			this.butItemHelp.Icon = ((System.Drawing.Icon)(resources.GetObject("butItemHelp.Icon")));
			this.butItemHelp.ToolTipText = "Вызов справки";
			// 
			// openBase
			// 
			this.openBase.Filter = "База знаний FAQ-Builder|*.mdb";
			this.openBase.Title = "Открытие базы знаний FAQ-Builder";
			// 
			// saveBase
			// 
			this.saveBase.FileName = "FAQBase";
			this.saveBase.Filter = "База знаний FAQ-Builder|*.mdb";
			this.saveBase.RestoreDirectory = true;
			this.saveBase.Title = "Экспорт базы знаний FAQ-Builder";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 521);
			this.Controls.Add(this.FAQTextBox);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.treeContents);
			this.Controls.Add(this.FAQBuilder_statusBar);
			this.Controls.Add(this.leftSandBarDock);
			this.Controls.Add(this.rightSandBarDock);
			this.Controls.Add(this.bottomSandBarDock);
			this.Controls.Add(this.topSandBarDock);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(90, 90);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FAQ-Builder";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Closed += new System.EventHandler(this.MainForm_Closed);
			this.topSandBarDock.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Старт приложения
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread, including for
		/// COM-based pieces such as the file dialogs.
		/// </summary>
		[STAThread()]
		static void Main() 
		{
			// Visual styles are enabled before the first control is created so the form's controls
			// pick them up.
			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.Run(new MainForm()); //Запуск формы
		}
		#endregion

		#region Работа с базой/деревом

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Built here rather than in a field initializer so it uses connPath after the
			// constructor may have replaced it from the settings file.
			oleDbConnection1.ConnectionString = 
				"Provider=Microsoft.Jet.OLEDB.4.0;"+"Data Source="+ connPath +
				";Jet OLEDB:Database Password=<database-password>";
			FillTree();//Заполнение дерева
		}

		private void MainForm_Closed(object sender, System.EventArgs e)
		{
			Configuration.AppConiguration appCon = new Configuration.AppConiguration();
			// When minimized, a fixed normal window of 800 by 555 at 90,90 is saved instead of the
			// bounds the form has while minimized.
			if (this.WindowState == FormWindowState.Minimized)
			{
				appCon.WinState = FormWindowState.Normal;
				appCon.FormHeight = 555;
				appCon.FormWidth = 800;
				appCon.WinLocation = new Point (90, 90);
			}
			else
			{
				appCon.WinState = this.WindowState;
				appCon.FormHeight = this.Height;
				appCon.FormWidth = this.Width;
				appCon.WinLocation = this.Location;
			}
			// connPath is saved even when it came from Open, so the last opened base is reopened
			// on the next start.
			appCon.connectPath = connPath;
			string tmPath = Path.GetDirectoryName(Application.ExecutablePath);
			// FileMode.Create truncates any existing faqbuilder.ini; a serialization error is
			// shown and rethrown from the Closed handler after the stream is closed.
			System.IO.FileStream fs = new System.IO.FileStream(Path.Combine(tmPath, "faqbuilder.ini"), System.IO.FileMode.Create, System.IO.FileAccess.Write);
			SoapFormatter formatter = new SoapFormatter ();
			try
			{
				formatter.Serialize (fs, appCon);
			}
			catch (SerializationException e2)
			{
				MessageBox.Show("Ошибка сохранения файла конфигурации. Причина: " + e2.Message, "Ошибка",MessageBoxButtons.OK, MessageBoxIcon.Error);
				throw;
			}
			finally
			{
				fs.Close();
			}
		}		

		/// <summary>
		/// Метод FillTree  заполняет tree вопросами и темами из базы данных
		/// </summary>
		private void FillTree()
		{
			//Чистим дерево
			if(treeContents.Nodes.Count > 0)
			{
				treeContents.Nodes.Clear();
			}
			//Создаём объект комманды
			OleDbCommand command = new OleDbCommand(@"AllRows", oleDbConnection1 );
			// AllRows is a stored query in the database; its columns are read by position: 0 as
			// the node id, 1 compared with 0 to find top-level rows, 2 as the name.
			command.CommandType = System.Data.CommandType.StoredProcedure;
			//Открываем базу
			oleDbConnection1.Open();
			// The connection stays open for the whole recursive load because FillBranch runs its
			// commands without opening it.
			try
			{
				//Заполняем тему с ParentID = 0
				OleDbDataReader reader = command.ExecuteReader();
				while (reader.Read())
				{
					// Only rows whose column 1 is 0 become roots, the same ParentID that the
					// root-level insert in menuItem_NewSubj_Click writes; roots are always drawn
					// as topics (image 0).
					if (reader.GetInt32(1) == 0)
					{
						TreeNode subtree = new TreeNode();
						subtree.Text = reader.GetString(2);
						subtree.Tag	 = reader.GetInt32(0);
						subtree.ImageIndex = 0;
						subtree.SelectedImageIndex = 0;
						treeContents.Nodes.Add(subtree);
					}
				}
				// The reader is closed before FillBranch runs because an OLE DB connection allows
				// only one open data reader at a time.
				reader.Close();
				//Заполняем вложенные темы
				foreach (TreeNode tn in treeContents.Nodes)
				{
					// Descendants are loaded depth-first; looping over the root collection here is
					// fine because FillBranch adds only to child collections.
					FillBranch(tn);
				}
			}
			finally
			{
				//Закрываем базу
				oleDbConnection1.Close();
			}
			//Чистим окно ответов
			FAQTextBox.Rtf = "";
		}

		/// <summary>
		/// Метод FillBranch - рекурсивное заполнение tree вопросов и тем
		/// </summary>
		private void FillBranch(System.Windows.Forms.TreeNode tn)
		{
			// Requires oleDbConnection1 to be open already, as FillTree leaves it; the FillTree
			// stored query is given the parent's id from its Tag.
			OleDbCommand command = new OleDbCommand(@"FillTree", oleDbConnection1 );
			command.CommandType = System.Data.CommandType.StoredProcedure;
			OleDbParameter param =
				new OleDbParameter("ParentID",System.Data.OleDb.OleDbType.Integer,4);
			command.Parameters.Add(param);
			command.Parameters["ParentID"].Value = (int)tn.Tag;
			OleDbDataReader reader = command.ExecuteReader();
			//Ссылка на массив потомков.
			ArrayList Arr = new ArrayList();
			//Перебор строк в таблице.
			while (reader.Read()) 
			{
				TreeNode tmptn = new TreeNode();
				tmptn.Text = reader.GetString(2);
				tmptn.Tag	 = reader.GetInt32(0);
				//Определяем тип 0-вопрос\1-Тема и выставляем иконку для отображения в дереве
				if(Convert.ToInt32(reader.GetValue(3)) == 0)
				{
					// NodeType 0 becomes a question (image 1) and any other value a topic (image
					// 0); the menu handlers later read these indexes back to tell the kinds apart.
					tmptn.ImageIndex = 1;
					tmptn.SelectedImageIndex = 1;
				}
				else
				{
					tmptn.ImageIndex = 0;
					tmptn.SelectedImageIndex = 0;
				}
				//Добавление элемента в массив.
				Arr.Add(tmptn);
			}
			// Children are buffered in Arr and the reader is closed first, because the recursive
			// call below opens a new reader on the same connection. Example: topic 5 with children
			// 8 and 9 reads both rows, closes, then recurses into 8 and then 9.
			reader.Close();
			//Перебор элементов в массиве потомков.
			foreach (TreeNode tmptn in Arr) 
			{
				//Добавление потомков.
				tn.Nodes.Add(tmptn);
				//Рекурсивный цикл добавления потомков.
				FillBranch(tmptn);
			}
		}
		#endregion

		#region Экспорт/Открытие базы
		private void mItExport_Activate(object sender, System.EventArgs e)
		{
			//Копия поверх открытой базы не делается: файл и так содержит базу
			if (saveBase.ShowDialog() == DialogResult.OK && Path.GetFullPath(saveBase.FileName) != Path.GetFullPath(connPath))
			{ 
				// connPath may be relative (the default FAQBase.mdb), so both sides are compared
				// through GetFullPath; the third argument lets Copy overwrite an existing target
				// file.
				File.Copy(connPath, saveBase.FileName, true);
			}
		}

		private void mItImport_Activate(object sender, System.EventArgs e)
		{
			if (openBase.ShowDialog() == DialogResult.OK)
			{
				// OpenFile opens the chosen file for reading; the stream is closed at once and
				// only the file name is kept.
				Stream stream = openBase.OpenFile();
				if (stream != null)
				{
					stream.Close();
					// connPath is static and is also saved on close, so the opened base becomes
					// the default for the next start.
					connPath = openBase.FileName;
					// The connection is closed before its ConnectionString is replaced, because
					// OleDbConnection does not accept a new string while open; FillTree then
					// rebuilds the tree from the new file.
					oleDbConnection1.Close();
					oleDbConnection1.ConnectionString = 
						"Provider=Microsoft.Jet.OLEDB.4.0;"+"Data Source="+ connPath +
						";Jet OLEDB:Database Password=<database-password>";
					FillTree();//Заполнение дерева
				}
			}
		}
		#endregion
	
		#region Пункты меню
		/// <summary>
		/// Метод menuItem_Exit_Click обрабатывает нажатие пункта меню "Выход"
		/// </summary>
		private void menuItem_Exit_Click(object sender, System.EventArgs e)
		{
			// Closing fires MainForm_Closed, which writes the settings file.
			this.Close(); //Закрытие основной формы
		}

		/// <summary>
		/// Метод menuItem_NewSubj_Click обраб. нажатие пункта меню "Создать тему"
		/// </summary>
		private void menuItem_NewSubj_Click(object sender, System.EventArgs e)
		{
			// A topic goes under whatever node is selected, or at root level with ParentID 0 when
			// nothing is selected; in both branches a cancelled dialog or an empty name changes
			// nothing.
			NewSubject FormNewSubject = new NewSubject();
			//Проверка, был ли выбран узел для ветвления
			if(treeContents.SelectedNode != null)
			{
				if(FormNewSubject.ShowDialog(this) == DialogResult.OK && FormNewSubject.NewSubjectName.Length != 0)
				{ 
					System.Windows.Forms.TreeNode NewNode = 
						new System.Windows.Forms.TreeNode(FormNewSubject.NewSubjectName);
					NewNode.ImageIndex = 0;
					NewNode.SelectedImageIndex = 0;					
					//Добавляем запись
					//SQL Запрос добавления новой темы в таблицу базы данных
					OleDbCommand InsertCommand = new OleDbCommand(addCmd, this.oleDbConnection1);
					// OLE DB binds the ? markers of addCmd by position, so parameters must be
					// added in the column order AnswerText, NodeName, NodeType, ParentID; the
					// names serve only to set values.
					OleDbParameter param =
						new OleDbParameter("AnswerText", OleDbType.VarChar);
					InsertCommand.Parameters.Add(param);
					param = new OleDbParameter("NodeName", OleDbType.VarChar);
					InsertCommand.Parameters.Add(param);
					param = new OleDbParameter("NodeType", 
						System.Data.OleDb.OleDbType.Integer, 4);
					InsertCommand.Parameters.Add(param);
					param = new OleDbParameter("ParentID", 
						System.Data.OleDb.OleDbType.Integer, 4);
					InsertCommand.Parameters.Add(param);
					InsertCommand.Parameters["AnswerText"].Value = "";
					InsertCommand.Parameters["NodeName"].Value = FormNewSubject.NewSubjectName; 
					// NodeType 1 marks a topic, and topics are stored with an empty AnswerText.
					InsertCommand.Parameters["NodeType"].Value = 1;
					InsertCommand.Parameters["ParentID"].Value = (int)treeContents.SelectedNode.Tag;
					oleDbConnection1.Open();
					try
					{
						InsertCommand.ExecuteNonQuery();
						InsertCommand.Parameters.Clear();
						// @@IDENTITY is read on the same still-open connection right after the
						// insert, which is how Jet returns the new auto-number id; it goes into
						// Tag for later lookups.
						InsertCommand = new OleDbCommand("SELECT @@IDENTITY", oleDbConnection1);
						NewNode.Tag = (int)InsertCommand.ExecuteScalar();
					}
					finally
					{
						oleDbConnection1.Close();
					}
					// The node is added to the tree only after the insert and the id query
					// succeed, so an exception leaves the tree unchanged.
					treeContents.SelectedNode.Nodes.Add(NewNode);
				}
			}
			//Проверка на узел для ответвления не выбран - добавление узла к корню.
			else
			{
				if(FormNewSubject.ShowDialog(this) == DialogResult.OK && FormNewSubject.NewSubjectName.Length != 0)
				{
					System.Windows.Forms.TreeNode NewNode = 
						new System.Windows.Forms.TreeNode(FormNewSubject.NewSubjectName);
					NewNode.ImageIndex = 0;
					NewNode.SelectedImageIndex = 0;
					//SQL запрос добавления новой темы к корню в таблицу БД
					OleDbCommand InsertCommand = new OleDbCommand(addCmd, this.oleDbConnection1);
					OleDbParameter param =
						new OleDbParameter("AnswerText", OleDbType.VarChar);
					InsertCommand.Parameters.Add(param);
					param = new OleDbParameter("NodeName", OleDbType.VarChar);
					InsertCommand.Parameters.Add(param);
					param = new OleDbParameter("NodeType", 
						System.Data.OleDb.OleDbType.Integer, 4);
					InsertCommand.Parameters.Add(param);
					param = new OleDbParameter("ParentID", 
						System.Data.OleDb.OleDbType.Integer, 4);
					InsertCommand.Parameters.Add(param);
					InsertCommand.Parameters["AnswerText"].Value = "";
					InsertCommand.Parameters["NodeName"].Value = FormNewSubject.NewSubjectName; 
					InsertCommand.Parameters["NodeType"].Value = 1;
					// ParentID 0 is the value FillTree treats as top level.
					InsertCommand.Parameters["ParentID"].Value = 0;
					oleDbConnection1.Open();
					try
					{
						InsertCommand.ExecuteNonQuery();
						InsertCommand.Parameters.Clear();
						InsertCommand = new OleDbCommand("SELECT @@IDENTITY", oleDbConnection1);
						NewNode.Tag = (int)InsertCommand.ExecuteScalar();
					}
					finally
					{
						oleDbConnection1.Close();
					}
					treeContents.Nodes.Add(NewNode);
				}
			}
		}

		/// <summary>
		/// Метод menuItem_NewQuest_Click обраб. нажатие пункта меню "Создать вопрос"
		/// </summary>
		private void menuItem_NewQuest_Click(object sender, System.EventArgs e)
		{
			NewQuestion FormNewQuestion = new NewQuestion();
			//Проверка, был ли выбран узел для ветвления
			if(treeContents.SelectedNode != null)
			{
				//Проверка, является ли узел темой
				if(treeContents.SelectedNode.ImageIndex <=0)
				{	//Подготовка текста заголовка
					// A selected node with image index 0 is a topic, so only topics accept
					// questions; the topic name goes into the dialog heading.
					FormNewQuestion.questionFrom_Name = " Вопрос по теме: \""+treeContents.SelectedNode.Text+"\"";
					if(FormNewQuestion.ShowDialog(this) == DialogResult.OK && FormNewQuestion.NewQuestionName.Length != 0)
					{ 
						System.Windows.Forms.TreeNode NewNode = 
							new System.Windows.Forms.TreeNode(FormNewQuestion.NewQuestionName);
						NewNode.ImageIndex = 1;
						NewNode.SelectedImageIndex = 1;
						//Добавляем запись
						OleDbCommand InsertCommand = new OleDbCommand(addCmd, this.oleDbConnection1);
						OleDbParameter param =
							new OleDbParameter("AnswerText", OleDbType.VarChar);
						InsertCommand.Parameters.Add(param);
						param = new OleDbParameter("NodeName", OleDbType.VarChar);
						InsertCommand.Parameters.Add(param);
						param = new OleDbParameter("NodeType", 
							System.Data.OleDb.OleDbType.Integer, 4);
						InsertCommand.Parameters.Add(param);
						param = new OleDbParameter("ParentID", 
							System.Data.OleDb.OleDbType.Integer, 4);
						InsertCommand.Parameters.Add(param);
						InsertCommand.Parameters["AnswerText"].Value = FormNewQuestion.NewAnswerName; 
						InsertCommand.Parameters["NodeName"].Value = FormNewQuestion.NewQuestionName;
						// NodeType 0 marks a question; the dialog's answer text is stored as is
						// and later loaded into the RichTextBox as RTF.
						InsertCommand.Parameters["NodeType"].Value = 0;
						InsertCommand.Parameters["ParentID"].Value = (int)treeContents.SelectedNode.Tag;
						oleDbConnection1.Open();
						try
						{
							InsertCommand.ExecuteNonQuery();
							InsertCommand.Parameters.Clear();
							InsertCommand = new OleDbCommand("SELECT @@IDENTITY", oleDbConnection1);
							NewNode.Tag = (int)InsertCommand.ExecuteScalar();
						}
						finally
						{
							oleDbConnection1.Close();
						}
						// After the node is added, selecting it fires treeContents_AfterSelect,
						// which reads the answer back from the database before the pane is set
						// from the dialog text.
						treeContents.SelectedNode.Nodes.Add(NewNode);
						//Устанавливаем в treeContents вновь созданный узел
						treeContents.SelectedNode = NewNode;
						//Отображение ответа в окне ответов
						FAQTextBox.Rtf = FormNewQuestion.NewAnswerName;
					}
				}
				else
				{
					// Reached when the selected node has image 1, i.e. it is a question.
					MessageBox.Show("Извините, но Вы не можете создать вопрос в вопросе", "Ошибка создания вопроса", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			//Проверка, вопрос должен быть создан в какой либо теме
			else
			{
				//Выводим сообщение
				MessageBox.Show("Вопрос должен принадлежать какой либо теме", "Ошибка создания вопроса", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Метод menuItem_Delete_Click обрабатывает нажатие пункта меню "Удалить"
		/// </summary>
		private void menuItem_Delete_Click(object sender, System.EventArgs e)
		{
			// Del with nothing selected is ignored.
			if (treeContents.SelectedNode == null)
			{
				return;
			}
			//Удаление только в случае если элемент не редактируется
			if (treeContents.SelectedNode.IsEditing == false)
			{
				// The IsEditing check keeps the Del shortcut from deleting a node while its label
				// is being typed; Del_Node asks the database whether the row is a topic or a
				// question.
				Del_Node((int)treeContents.SelectedNode.Tag);
			}
		}
		
		/// <summary>
		/// Метод menuItem_EditAnswer_Click обрабатывает нажатие пункта меню "Редактировать ответ"
		/// </summary>
		private void menuItem_EditAnswer_Click(object sender, System.EventArgs e)
		{
			EditAnswer();//Вызов метода редактирования ответа.
		}

		private void mItEditSubj_Activate(object sender, System.EventArgs e)
		{
			if (treeContents.SelectedNode != null)
			{
				// BeginEdit works because LabelEdit is on for the tree; the new name is saved in
				// treeContents_AfterLabelEdit.
				treeContents.SelectedNode.BeginEdit();
			}
		}

		private void mItHelpCon_Activate(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, "faqbuilder.chm");
		}

		private void mItAbaut_Activate(object sender, System.EventArgs e)
		{
			FormAbout formAbout = new FormAbout();
			formAbout.ShowDialog();
		}

		private void treeContents_AfterSelect(object sender, 
			System.Windows.Forms.TreeViewEventArgs e)
		{
			// Set a command object with the SELECT query and connection paraneters.
			OleDbCommand command = new OleDbCommand(strSqlCmdAnswer, 
				oleDbConnection1);
			// The answer is looked up by the selected node's id from Tag on every selection
			// change, including selections made in code.
			OleDbParameter param =
				new OleDbParameter("NodeID",System.Data.OleDb.OleDbType.Integer,4);
			command.Parameters.Add(param);
			oleDbConnection1.Open();
			command.Parameters["NodeID"].Value = (int)treeContents.SelectedNode.Tag; 
			try
			{
				// A null AnswerText, a non-string value, or text the RichTextBox cannot take as
				// RTF falls into the catch and leaves the pane empty.
				FAQTextBox.Rtf = (string)command.ExecuteScalar();
			}
			catch
			{
				FAQTextBox.Rtf = "";
			}
			finally
			{
				oleDbConnection1.Close();
			}
		}
		#endregion

		#region Методы
		private void Del_Node(int NodeID)
		{
			// del records whether the user confirmed, so the tree is changed only after the
			// database work is done and the connection closed; the node removed is SelectedNode,
			// whose Tag menuItem_Delete_Click passed in.
			bool del = false;// Инициируем переменную статуса удаления узла
			//Проверка на тему, или вопрос\ответ
			OleDbCommand command = new OleDbCommand(@"Sel_NodeType", oleDbConnection1 );
			command.CommandType = System.Data.CommandType.StoredProcedure;
			OleDbParameter param =
				new OleDbParameter("NodeID",System.Data.OleDb.OleDbType.Integer,4);
			command.Parameters.Add(param);
			oleDbConnection1.Open();
			command.Parameters["NodeID"].Value = NodeID;
			try
			{
				// Sel_NodeType returns the row's NodeType: 0 is treated as a question, anything
				// else as a topic.
				int node_type = Convert.ToInt32(command.ExecuteScalar());
				if (node_type != 0) // Проверка на тип - тема
				{ 
					//Выводим сообщение и ожидаем ответа пользователя.
					DialogResult dr = 
						MessageBox.Show("Вы действительно хотите удалить тему со всеми подтемами и вопросами?",
						"Удаление темы", MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2);
					//В случае подтверждения, удаляются тема и все ветки;
					if (dr == DialogResult.Yes)
					{
						del = true;
						// Delete_Child runs on the connection opened above and removes the topic
						// row together with its descendants.
						Delete_Child(NodeID);
					}
				}
				else
				{ 
					//Выводим сообщение и ожидаем ответа пользователя.
					DialogResult dr = 
						MessageBox.Show("Вы действительно хотите удалить вопрос?",
						"Удаление вопроса", MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2);
					if (dr == DialogResult.Yes) 
					{
						del = true;
						//Удаляем запись
						command.Parameters.Clear();
						// A fresh command for Del_NodeName runs on the same open connection and
						// deletes only the single question row.
						command = new OleDbCommand(@"Del_NodeName", oleDbConnection1 );
						command.CommandType = System.Data.CommandType.StoredProcedure;
						param = new OleDbParameter("NodeID",
							System.Data.OleDb.OleDbType.Integer,4);
						command.Parameters.Add(param);
						command.Parameters["NodeID"].Value = NodeID; 
						command.ExecuteNonQuery();
					}
				}
			}
			finally
			{
				oleDbConnection1.Close();
			}
			//Если статус = true удаляем вопрос\тему и все его ветвления
			if(del)
			{ 
				//Удаляем в дереве ветку.
				treeContents.SelectedNode.Remove();
				//Пересчитывает tree для корректного отображения
				treeContents.Invalidate();
			}
		}

		/// <summary>
		/// Метод Delete_Child удаляет все ветки
		/// </summary>
		private void Delete_Child(int Parent)
		{
			// Needs an already open connection, as Del_Node provides. Sel_Child is run with the
			// parent id; while its scalar converts to true, it is run again and that value is
			// passed as the id to delete recursively.
			OleDbCommand command = new OleDbCommand(@"Sel_Child", oleDbConnection1 );
			command.CommandType = System.Data.CommandType.StoredProcedure;
			OleDbParameter param =
				new OleDbParameter("ParentID", 
				System.Data.OleDb.OleDbType.Integer,4);
			command.Parameters.Add(param);
			command.Parameters["ParentID"].Value = Parent;
			while (Convert.ToBoolean(command.ExecuteScalar()))
			{
				Delete_Child(Convert.ToInt32(command.ExecuteScalar()));
			}
			//A clean command object.
			command.Parameters.Clear();
			// The row itself is deleted last, after the loop above, so removal is bottom-up.
			// Example: if Sel_Child yields 7 for 3 and 12 for 7, rows are deleted in the order 12,
			// 7, 3.
			command = new OleDbCommand(@"Del_NodeName", oleDbConnection1 );
			command.CommandType = System.Data.CommandType.StoredProcedure;
			param = new OleDbParameter("NodeID",
				System.Data.OleDb.OleDbType.Integer,4);
			command.Parameters.Add(param);
			command.Parameters["NodeID"].Value = Parent; 
			command.ExecuteNonQuery();
		}
		/// <summary>
		/// Метод EditAnswer редактирует ответ
		/// </summary>
		private void EditAnswer()
		{
			// Only questions (image index above 0) can be edited; with no selection or a topic
			// selected the method does nothing.
			NewQuestion FormNewQuestion = new NewQuestion();
			//Проверяем, был ли выбран узел
			if(treeContents.SelectedNode != null)
			{
				//Проверяем, является ли узел вопросом
				if(treeContents.SelectedNode.ImageIndex > 0)
				{
					// Image-1 nodes are never roots here, since FillTree draws every root as a
					// topic, so Parent is non-null; the dialog is pre-filled with the name and the
					// RTF now shown.
					FormNewQuestion.questionFrom_Name = " Вопрос по теме: \""+treeContents.SelectedNode.Parent.Text+"\"";
					FormNewQuestion.NewQuestionName = treeContents.SelectedNode.Text;
					FormNewQuestion.NewAnswerName = FAQTextBox.Rtf;
					if(FormNewQuestion.ShowDialog(this) == DialogResult.OK && FormNewQuestion.NewQuestionName.Length != 0)
					{
						//Редактируем запись.
						OleDbCommand UpdateCommand = new OleDbCommand(@"EditAnswer", 
							oleDbConnection1 );
						// Parameters are added in the order NodeName, AnswerText, NodeID because
						// the EditAnswer stored query binds them by position, not by name.
						UpdateCommand.CommandType = System.Data.CommandType.StoredProcedure;
						OleDbParameter param =
							new OleDbParameter("NodeName", 
							System.Data.OleDb.OleDbType.VarChar);
						UpdateCommand.Parameters.Add(param);
						param = new OleDbParameter("AnswerText", 
							System.Data.OleDb.OleDbType.VarChar);
						UpdateCommand.Parameters.Add(param);
						param = new OleDbParameter("NodeID",
							System.Data.OleDb.OleDbType.Integer,4);
						UpdateCommand.Parameters.Add(param);
						UpdateCommand.Parameters["NodeID"].Value = (int)treeContents.SelectedNode.Tag;
						UpdateCommand.Parameters["NodeName"].Value = FormNewQuestion.NewQuestionName;
						//Текст с форматированием необходимо передавать в том же формате 
						//как и заносился в поле AnswerText
						UpdateCommand.Parameters["AnswerText"].Value = FormNewQuestion.NewAnswerName;
						oleDbConnection1.Open();
						try
						{
							UpdateCommand.ExecuteNonQuery();
						}
						finally
						{
							oleDbConnection1.Close();
						}
						//Отображаем текст в TextBox
						FAQTextBox.Rtf = FormNewQuestion.NewAnswerName;
						// The pane and the tree label change only after ExecuteNonQuery returns,
						// so a failure leaves the old text in place.
						treeContents.SelectedNode.Text = FormNewQuestion.NewQuestionName;
					}
				}
			}
		}
		#endregion

		#region Переименование в дереве
		private void treeContents_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Label is null when the edit is cancelled or the text is left unchanged, and then
			// nothing is written.
			if (e.Label != null)  //Проверка изменения имени
			{
				if(e.Label.Length > 0)
				{
					// EndEdit(false) accepts the new label before the EditQuest stored query
					// writes it; NodeName is added before NodeID to match the query's positional
					// parameters.
					e.Node.EndEdit(false);
					//Переименовываем запись.
					OleDbCommand RenameCommand = new OleDbCommand(@"EditQuest", 
						oleDbConnection1 );
					RenameCommand.CommandType = System.Data.CommandType.StoredProcedure;
					OleDbParameter param =
						new OleDbParameter("NodeName", System.Data.OleDb.OleDbType.VarChar);
					RenameCommand.Parameters.Add(param);
					param = new OleDbParameter("NodeID",System.Data.OleDb.OleDbType.Integer,4);
					RenameCommand.Parameters.Add(param);
					RenameCommand.Parameters["NodeID"].Value = (int)e.Node.Tag;
					RenameCommand.Parameters["NodeName"].Value = e.Label;
				
					oleDbConnection1.Open();
					try
					{
						RenameCommand.ExecuteNonQuery();
					}
					finally
					{
						oleDbConnection1.Close();
					}
				}
				else
				{
					/*Отменяем изменения, выводим сообщение об ошибке, 
					связанной с неверно введенными данными.*/
					e.CancelEdit = true;
					MessageBox.Show("Неправильное имя.\nВведите не пустое значение", 
						"Редактирование имени");
					// Editing restarts on the same node, so the user must enter a non-empty name
					// or cancel, which gives a null Label.
					e.Node.BeginEdit();
				}
			}
		}
		#endregion

		#region Снятие выделения узла 
		/// <summary>
		/// обрабатывает событие Mouse_Up в области 
		/// отображения дерева; снимает выделение со всех узлов
		/// </summary>
		private void treeContents_MouseUp(object sender, 
			System.Windows.Forms.MouseEventArgs e)
		{
			// Clicking empty space clears the selection; then a new topic is added at root level
			// and menuItem_NewQuest_Click refuses a new question.
			if (treeContents.GetNodeAt(e.X, e.Y) == null)
			{
				treeContents.SelectedNode = null;
			}
		}
		#endregion
	}
}
