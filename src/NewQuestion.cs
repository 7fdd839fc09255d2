/*
 * Lets a caller seed a question and an RTF-formatted answer through properties, shows them when
 * the form loads, and edits the answer in a rich text box driven by toolbar buttons and a context
 * menu. Each formatting handler reads the selection's current font or alignment and replaces it
 * with one attribute changed. On OK the edited text and RTF are written back into the same
 * properties before closing with DialogResult.OK. On Cancel those properties keep whatever the
 * caller set. Load reads the properties only once, so the caller must set them before the form is
 * shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using System.Resources;
using System.Data.SqlClient;

namespace FAQBuilder
{
	public class NewQuestion : System.Windows.Forms.Form
	{
		/// <summary>
		/// Point size used by the owner-drawn font list when it renders each family name in its own
		/// face.
		/// </summary>
		private const float EM_SIZE = 10.0f;
		/// <summary>
		/// Family used to draw a list entry whose own family has no regular style.
		/// </summary>
		private const string DEFAULT_FONT= "Arial";

		/// <summary>
		/// Question text set by the caller, then replaced by the text box contents when OK is
		/// pressed.
		/// </summary>
		private string strQuestionName = null;
		/// <summary>
		/// Answer kept as RTF markup, not plain text: Load assigns it to richAnswer.Rtf, and OK
		/// stores richAnswer.Rtf back here.
		/// </summary>
		private string strAnswerName = "";
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtQuestion;
		private TD.SandBar.ToolBar tbStandart;

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label questionFrom;
		private System.Windows.Forms.Panel panel1;
		private TD.SandBar.SandBarManager sandBarManager1;
		private TD.SandBar.ToolBarContainer leftSandBarDock;
		private TD.SandBar.ToolBarContainer rightSandBarDock;
		private TD.SandBar.ToolBarContainer bottomSandBarDock;
		private TD.SandBar.ToolBarContainer topSandBarDock;
		private TD.SandBar.ButtonItem toolCancel;
		private TD.SandBar.ButtonItem toolOK;
		private TD.SandBar.ButtonItem toolCut;
		private TD.SandBar.ButtonItem toolCopy;
		private TD.SandBar.ButtonItem toolPaste;
		private TD.SandBar.ButtonItem toolUndo;
		private TD.SandBar.ButtonItem toolRedo;
		private TD.SandBar.ButtonItem toolBold;
		private TD.SandBar.ButtonItem toolItalic;
		private TD.SandBar.ButtonItem toolUnderline;
		private TD.SandBar.ToolBar tbFormat;
		private TD.SandBar.ButtonItem toolCentre;
		private TD.SandBar.ButtonItem toolLeft;
		private TD.SandBar.ButtonItem toolRight;


		private TD.SandBar.ComboBoxItem FontBox;
		private TD.SandBar.ContainerBar containerBar1;
		private TD.SandBar.ContainerBarClientPanel containerBarClientPanel1;
		private TD.SandBar.ComboBoxItem SizeBox;
		private TD.SandBar.MenuBar menuBar1;
		private TD.SandBar.ContextMenuBarItem contextMenu_Edit;
		private TD.SandBar.MenuButtonItem menuBtnUndo;
		private TD.SandBar.MenuButtonItem menuBtnRedo;
		private TD.SandBar.MenuButtonItem menuBtnCut;
		private TD.SandBar.MenuButtonItem menuBtnCopy;
		private TD.SandBar.MenuButtonItem menuBtnPaste;
		private TD.SandBar.MenuButtonItem menuBtnSelAll;
		private System.Windows.Forms.RichTextBox richAnswer;
		private TD.SandBar.ButtonItem toolTNR;
		private TD.SandBar.ButtonItem toolMSSS;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public string NewQuestionName
		{
			get
			{
				return strQuestionName;
			}
			set
			{
				strQuestionName = value;
			}
		}
		public string NewAnswerName
		{
			get
			{
				return strAnswerName;
			}
			set
			{
				strAnswerName = value;
			}
		}
		/// <summary>
		/// Reads and writes the bold label above the question box directly, so unlike the other two
		/// properties it takes effect whether it is set before or after loading.
		/// </summary>
		public string questionFrom_Name
		{
			get
			{
				return questionFrom.Text;
			}
			set
			{
				questionFrom.Text = value;
			}
		}

		public NewQuestion()
		{
			InitializeComponent();

			// With a drop-down list the user cannot type a size, so the size handler only ever
			// parses one of the numeric entries added by FillSizeBox.
			SizeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			FillSizeBox();
			FontBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// Binding FontFamily.Families makes every item a FontFamily object, which the draw
			// handler casts back; DisplayMember supplies the Name text the font handler reads.
			FontBox.ComboBox.DataSource = FontFamily.Families;
			FontBox.ComboBox.DisplayMember = "Name";
			// Hands item painting to toolFontBox_DrawItem.
			FontBox.ComboBox.DrawMode = DrawMode.OwnerDrawVariable;

			// Picking a family or a size applies it at once to the current selection in the answer
			// box.
			FontBox.ComboBox.SelectedIndexChanged += new EventHandler(toolFontBox_Click);
			FontBox.ComboBox.DrawItem += new DrawItemEventHandler(toolFontBox_DrawItem);
			SizeBox.ComboBox.SelectedIndexChanged += new EventHandler(toolSizeBox_Click);
			ShowInTaskbar =false;
		}


		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewQuestion));
			this.label1 = new System.Windows.Forms.Label();
			this.txtQuestion = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.questionFrom = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.sandBarManager1 = new TD.SandBar.SandBarManager();
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.menuBar1 = new TD.SandBar.MenuBar();
			this.contextMenu_Edit = new TD.SandBar.ContextMenuBarItem();
			this.menuBtnUndo = new TD.SandBar.MenuButtonItem();
			this.menuBtnRedo = new TD.SandBar.MenuButtonItem();
			this.menuBtnCut = new TD.SandBar.MenuButtonItem();
			this.menuBtnCopy = new TD.SandBar.MenuButtonItem();
			this.menuBtnPaste = new TD.SandBar.MenuButtonItem();
			this.menuBtnSelAll = new TD.SandBar.MenuButtonItem();
			this.richAnswer = new System.Windows.Forms.RichTextBox();
			this.tbStandart = new TD.SandBar.ToolBar();
			this.toolOK = new TD.SandBar.ButtonItem();
			this.toolCancel = new TD.SandBar.ButtonItem();
			this.toolCut = new TD.SandBar.ButtonItem();
			this.toolCopy = new TD.SandBar.ButtonItem();
			this.toolPaste = new TD.SandBar.ButtonItem();
			this.toolUndo = new TD.SandBar.ButtonItem();
			this.toolRedo = new TD.SandBar.ButtonItem();
			this.tbFormat = new TD.SandBar.ToolBar();
			this.toolMSSS = new TD.SandBar.ButtonItem();
			this.toolTNR = new TD.SandBar.ButtonItem();
			this.FontBox = new TD.SandBar.ComboBoxItem();
			this.SizeBox = new TD.SandBar.ComboBoxItem();
			this.toolBold = new TD.SandBar.ButtonItem();
			this.toolItalic = new TD.SandBar.ButtonItem();
			this.toolUnderline = new TD.SandBar.ButtonItem();
			this.toolLeft = new TD.SandBar.ButtonItem();
			this.toolCentre = new TD.SandBar.ButtonItem();
			this.toolRight = new TD.SandBar.ButtonItem();
			this.containerBar1 = new TD.SandBar.ContainerBar();
			this.containerBarClientPanel1 = new TD.SandBar.ContainerBarClientPanel();
			this.panel1.SuspendLayout();
			this.topSandBarDock.SuspendLayout();
			this.containerBar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = " Введите содержание вопроса:";
			// 
			// txtQuestion
			// 
			this.txtQuestion.Location = new System.Drawing.Point(164, 36);
			this.txtQuestion.Name = "txtQuestion";
			this.txtQuestion.Size = new System.Drawing.Size(524, 20);
			this.txtQuestion.TabIndex = 0;
			this.txtQuestion.Text = "";
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(0, 86);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(718, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "  Введите текст ответа:";
			// 
			// groupBox2
			// 
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(718, 8);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			// 
			// questionFrom
			// 
			this.questionFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.questionFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.questionFrom.Location = new System.Drawing.Point(0, 8);
			this.questionFrom.Name = "questionFrom";
			this.questionFrom.Size = new System.Drawing.Size(718, 20);
			this.questionFrom.TabIndex = 8;
			this.questionFrom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.questionFrom,
																				 this.groupBox2,
																				 this.txtQuestion,
																				 this.label1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(718, 60);
			this.panel1.TabIndex = 10;
			// 
			// sandBarManager1
			// 
			this.sandBarManager1.BottomContainer = this.bottomSandBarDock;
			this.sandBarManager1.LeftContainer = this.leftSandBarDock;
			this.sandBarManager1.OwnerForm = this;
			this.sandBarManager1.RightContainer = this.rightSandBarDock;
			this.sandBarManager1.TopContainer = this.topSandBarDock;
			// 
			// bottomSandBarDock
			// 
			this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomSandBarDock.Location = new System.Drawing.Point(0, 544);
			this.bottomSandBarDock.Manager = this.sandBarManager1;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			this.bottomSandBarDock.Size = new System.Drawing.Size(718, 0);
			this.bottomSandBarDock.TabIndex = 13;
			// 
			// leftSandBarDock
			// 
			this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSandBarDock.Location = new System.Drawing.Point(0, 0);
			this.leftSandBarDock.Manager = this.sandBarManager1;
			this.leftSandBarDock.Name = "leftSandBarDock";
			this.leftSandBarDock.Size = new System.Drawing.Size(0, 544);
			this.leftSandBarDock.TabIndex = 11;
			// 
			// rightSandBarDock
			// 
			this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandBarDock.Location = new System.Drawing.Point(718, 0);
			this.rightSandBarDock.Manager = this.sandBarManager1;
			this.rightSandBarDock.Name = "rightSandBarDock";
			this.rightSandBarDock.Size = new System.Drawing.Size(0, 544);
			this.rightSandBarDock.TabIndex = 12;
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.menuBar1,
																						 this.tbStandart,
																						 this.tbFormat});
			this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSandBarDock.Location = new System.Drawing.Point(0, 60);
			this.topSandBarDock.Manager = this.sandBarManager1;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.Size = new System.Drawing.Size(718, 26);
			this.topSandBarDock.TabIndex = 14;
			// 
			// menuBar1
			// 
			this.menuBar1.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				this.contextMenu_Edit});
			this.menuBar1.DockOffset = 3;
			this.menuBar1.Guid = new System.Guid("e5d193ad-5f66-458c-8133-47a02aaaca04");
			this.menuBar1.Location = new System.Drawing.Point(666, 0);
			this.menuBar1.Name = "menuBar1";
			this.menuBar1.Size = new System.Drawing.Size(103, 26);
			this.menuBar1.TabIndex = 3;
			this.menuBar1.Visible = false;
			// 
			// contextMenu_Edit
			// 
			this.contextMenu_Edit.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
																						 this.menuBtnUndo,
																						 this.menuBtnRedo,
																						 this.menuBtnCut,
																						 this.menuBtnCopy,
																						 this.menuBtnPaste,
																						 this.menuBtnSelAll});
			this.contextMenu_Edit.Visible = true;
			// 
			// menuBtnUndo
			// 
			this.menuBtnUndo.Icon = ((System.Drawing.Icon)(resources.GetObject("menuBtnUndo.Icon")));
			this.menuBtnUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.menuBtnUndo.Text = "Отменить";
			this.menuBtnUndo.Activate += new System.EventHandler(this.toolUndo_Activate);
			// 
			// menuBtnRedo
			// 
			this.menuBtnRedo.Icon = ((System.Drawing.Icon)(resources.GetObject("menuBtnRedo.Icon")));
			this.menuBtnRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftZ;
			this.menuBtnRedo.Text = "Вернуть";
			this.menuBtnRedo.Activate += new System.EventHandler(this.toolRedo_Activate);
			// 
			// menuBtnCut
			// 
			this.menuBtnCut.BeginGroup = true;
			this.menuBtnCut.Icon = ((System.Drawing.Icon)(resources.GetObject("menuBtnCut.Icon")));
			this.menuBtnCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.menuBtnCut.Text = "Вырезать";
			this.menuBtnCut.Activate += new System.EventHandler(this.toolCut_Activate);
			// 
			// menuBtnCopy
			// 
			this.menuBtnCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("menuBtnCopy.Icon")));
			this.menuBtnCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuBtnCopy.Text = "Копировать";
			this.menuBtnCopy.Activate += new System.EventHandler(this.toolCopy_Activate);
			// 
			// menuBtnPaste
			// 
			this.menuBtnPaste.Icon = ((System.Drawing.Icon)(resources.GetObject("menuBtnPaste.Icon")));
			this.menuBtnPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.menuBtnPaste.Text = "Вставить";
			this.menuBtnPaste.Activate += new System.EventHandler(this.toolPaste_Activate);
			// 
			// menuBtnSelAll
			// 
			this.menuBtnSelAll.BeginGroup = true;
			this.menuBtnSelAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.menuBtnSelAll.Text = "Выделить все";
			this.menuBtnSelAll.Activate += new System.EventHandler(this.menuBtnSelAll_Activate);
			// 
			// richAnswer
			// 
			this.richAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richAnswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.richAnswer.Location = new System.Drawing.Point(0, 102);
			this.richAnswer.Name = "richAnswer";
			this.menuBar1.SetSandBarMenu(this.richAnswer, this.contextMenu_Edit);
			this.richAnswer.Size = new System.Drawing.Size(718, 442);
			this.richAnswer.TabIndex = 15;
			this.richAnswer.Text = "";
			// 
			// tbStandart
			// 
			this.tbStandart.AddRemoveButtonsVisible = false;
			this.tbStandart.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				  this.toolOK,
																				  this.toolCancel,
																				  this.toolCut,
																				  this.toolCopy,
																				  this.toolPaste,
																				  this.toolUndo,
																				  this.toolRedo});
			this.tbStandart.DrawActionsButton = false;
			this.tbStandart.Guid = new System.Guid("4fa69ee5-4686-4765-9d6c-108168a8925d");
			this.tbStandart.Location = new System.Drawing.Point(2, 0);
			this.tbStandart.Name = "tbStandart";
			this.tbStandart.Size = new System.Drawing.Size(187, 26);
			this.tbStandart.TabIndex = 1;
			this.tbStandart.Text = "Standart";
			// 
			// toolOK
			// 
			this.toolOK.Icon = ((System.Drawing.Icon)(resources.GetObject("toolOK.Icon")));
			this.toolOK.ToolTipText = "Согласиться с изменениями";
			this.toolOK.Activate += new System.EventHandler(this.toolOK_Activate);
			// 
			// toolCancel
			// 
			this.toolCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("toolCancel.Icon")));
			this.toolCancel.ToolTipText = "Выйти не сохранив изменений";
			this.toolCancel.Activate += new System.EventHandler(this.toolCancel_Activate);
			// 
			// toolCut
			// 
			this.toolCut.BeginGroup = true;
			this.toolCut.BuddyMenu = this.menuBtnCut;
			this.toolCut.Icon = ((System.Drawing.Icon)(resources.GetObject("toolCut.Icon")));
			this.toolCut.ToolTipText = "Вырезать";
			this.toolCut.Activate += new System.EventHandler(this.toolCut_Activate);
			// 
			// toolCopy
			// 
			this.toolCopy.BuddyMenu = this.menuBtnCopy;
			this.toolCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("toolCopy.Icon")));
			this.toolCopy.ToolTipText = "Копировать";
			this.toolCopy.Activate += new System.EventHandler(this.toolCopy_Activate);
			// 
			// toolPaste
			// 
			this.toolPaste.BuddyMenu = this.menuBtnPaste;
			this.toolPaste.Icon = ((System.Drawing.Icon)(resources.GetObject("toolPaste.Icon")));
			this.toolPaste.ToolTipText = "Вставить";
			this.toolPaste.Activate += new System.EventHandler(this.toolPaste_Activate);
			// 
			// toolUndo
			// 
			this.toolUndo.BeginGroup = true;
			this.toolUndo.BuddyMenu = this.menuBtnUndo;
			this.toolUndo.Icon = ((System.Drawing.Icon)(resources.GetObject("toolUndo.Icon")));
			this.toolUndo.ToolTipText = "Отменить";
			this.toolUndo.Activate += new System.EventHandler(this.toolUndo_Activate);
			// 
			// toolRedo
			// 
			this.toolRedo.BuddyMenu = this.menuBtnRedo;
			this.toolRedo.Icon = ((System.Drawing.Icon)(resources.GetObject("toolRedo.Icon")));
			this.toolRedo.ToolTipText = "Вернуть";
			this.toolRedo.Activate += new System.EventHandler(this.toolRedo_Activate);
			// 
			// tbFormat
			// 
			this.tbFormat.AddRemoveButtonsVisible = false;
			this.tbFormat.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				this.toolMSSS,
																				this.toolTNR,
																				this.FontBox,
																				this.SizeBox,
																				this.toolBold,
																				this.toolItalic,
																				this.toolUnderline,
																				this.toolLeft,
																				this.toolCentre,
																				this.toolRight});
			this.tbFormat.DockOffset = 1;
			this.tbFormat.DrawActionsButton = false;
			this.tbFormat.Guid = new System.Guid("647e41c7-b5ae-4b38-b23b-cb2ed6d76b53");
			this.tbFormat.Location = new System.Drawing.Point(191, 0);
			this.tbFormat.Name = "tbFormat";
			this.tbFormat.Size = new System.Drawing.Size(473, 26);
			this.tbFormat.TabIndex = 2;
			this.tbFormat.Text = "Text Editor";
			// 
			// toolMSSS
			// 
			this.toolMSSS.Icon = ((System.Drawing.Icon)(resources.GetObject("toolMSSS.Icon")));
			this.toolMSSS.ToolTipText = "Microsoft Sans Serif";
			this.toolMSSS.Activate += new System.EventHandler(this.toolMSSS_Activate);
			// 
			// toolTNR
			// 
			this.toolTNR.Icon = ((System.Drawing.Icon)(resources.GetObject("toolTNR.Icon")));
			this.toolTNR.ToolTipText = "Times New Roman";
			this.toolTNR.Activate += new System.EventHandler(this.toolTNR_Activate);
			// 
			// FontBox
			// 
			this.FontBox.BeginGroup = true;
			this.FontBox.ControlWidth = 200;
			this.FontBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FontBox.Padding.Bottom = 0;
			this.FontBox.Padding.Left = 1;
			this.FontBox.Padding.Right = 1;
			this.FontBox.Padding.Top = 0;
			// 
			// SizeBox
			// 
			this.SizeBox.ControlWidth = 50;
			this.SizeBox.Padding.Bottom = 0;
			this.SizeBox.Padding.Left = 1;
			this.SizeBox.Padding.Right = 1;
			this.SizeBox.Padding.Top = 0;
			// 
			// toolBold
			// 
			this.toolBold.BeginGroup = true;
			this.toolBold.Icon = ((System.Drawing.Icon)(resources.GetObject("toolBold.Icon")));
			this.toolBold.ToolTipText = "Полужирный";
			this.toolBold.Activate += new System.EventHandler(this.toolBold_Activate);
			// 
			// toolItalic
			// 
			this.toolItalic.Icon = ((System.Drawing.Icon)(resources.GetObject("toolItalic.Icon")));
			this.toolItalic.ToolTipText = "Курсив";
			this.toolItalic.Activate += new System.EventHandler(this.toolItalic_Activate);
			// 
			// toolUnderline
			// 
			this.toolUnderline.Icon = ((System.Drawing.Icon)(resources.GetObject("toolUnderline.Icon")));
			this.toolUnderline.ToolTipText = "Подчеркнутый";
			this.toolUnderline.Activate += new System.EventHandler(this.toolUnderline_Activate);
			// 
			// toolLeft
			// 
			this.toolLeft.BeginGroup = true;
			this.toolLeft.Icon = ((System.Drawing.Icon)(resources.GetObject("toolLeft.Icon")));
			this.toolLeft.ToolTipText = "По правому краю";
			this.toolLeft.Activate += new System.EventHandler(this.toolLeft_Activate);
			// 
			// toolCentre
			// 
			this.toolCentre.Icon = ((System.Drawing.Icon)(resources.GetObject("toolCentre.Icon")));
			this.toolCentre.ToolTipText = "По центру";
			this.toolCentre.Activate += new System.EventHandler(this.toolCentre_Activate);
			// 
			// toolRight
			// 
			this.toolRight.Icon = ((System.Drawing.Icon)(resources.GetObject("toolRight.Icon")));
			this.toolRight.ToolTipText = "По левому краю";
			this.toolRight.Activate += new System.EventHandler(this.toolRight_Activate);
			// 
			// containerBar1
			// 
			this.containerBar1.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.containerBarClientPanel1});
			this.containerBar1.DockLine = 3;
			this.containerBar1.Guid = new System.Guid("204cc5fb-cc9f-490d-88c2-121f51ab5b80");
			this.containerBar1.Location = new System.Drawing.Point(2, 52);
			this.containerBar1.Name = "containerBar1";
			this.containerBar1.Size = new System.Drawing.Size(716, 284);
			this.containerBar1.TabIndex = 3;
			this.containerBar1.Text = "containerBar1";
			// 
			// containerBarClientPanel1
			// 
			this.containerBarClientPanel1.Location = new System.Drawing.Point(0, 0);
			this.containerBarClientPanel1.Name = "containerBarClientPanel1";
			this.containerBarClientPanel1.Size = new System.Drawing.Size(0, 0);
			this.containerBarClientPanel1.TabIndex = 0;
			// 
			// NewQuestion
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(718, 544);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.richAnswer,
																		  this.label2,
																		  this.topSandBarDock,
																		  this.panel1,
																		  this.leftSandBarDock,
																		  this.rightSandBarDock,
																		  this.bottomSandBarDock});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewQuestion";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Новый вопрос";
			this.Load += new System.EventHandler(this.NewQuestion_Load);
			this.panel1.ResumeLayout(false);
			this.topSandBarDock.ResumeLayout(false);
			this.containerBar1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion




		
		

		/// <summary>
		/// Copies the caller's values into the controls, so properties set after this point are not
		/// shown.
		/// </summary>
		private void NewQuestion_Load(object sender, System.EventArgs e)
		{
			txtQuestion.Text = NewQuestionName;
			richAnswer.Rtf = this.NewAnswerName;

			// Switches the manager's Office 2003 renderer to the Olive scheme and repaints the top
			// dock so the toolbars pick up the new colours.
			TD.SandBar.Office2003Renderer renderer = sandBarManager1.Renderer as TD.SandBar.Office2003Renderer;
			renderer.ColorScheme = TD.SandBar.Office2003Renderer.Office2003ColorScheme.Olive;
			this.topSandBarDock.Invalidate();
		}
		/// <summary>
		/// Fills the size list with point sizes from 8 to 72.
		/// </summary>
		void FillSizeBox()
		{
			this.SizeBox.Items.AddRange(new object[] {
														 "8",
														 "9",
														 "10",
														 "11",
														 "12",
														 "14",
														 "16",
														 "18",
														 "20",
														 "22",
														 "24",
														 "26",
														 "28",
														 "36",
														 "48",
														 "72"});
			// Items[2] is "10", matching the answer box's initial 10-point font.
			SizeBox.ControlText = SizeBox.Items[2].ToString();
		}
		/// <summary>
		/// Stores the results before closing, so a caller reading the properties after ShowDialog
		/// returns OK gets the edited question and RTF answer.
		/// </summary>
		private void toolOK_Activate(object sender, System.EventArgs e)
		{
			strQuestionName = txtQuestion.Text;
			strAnswerName = richAnswer.Rtf;
			DialogResult =DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Leaves both stored values untouched, so the caller still sees what it passed in.
		/// </summary>
		private void toolCancel_Activate(object sender, System.EventArgs e)
		{
			DialogResult =DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Both the toolbar button and the Ctrl+Z menu item route here.
		/// </summary>
		private void toolUndo_Activate(object sender, System.EventArgs e)
		{
			if(richAnswer.CanUndo)
			{
				richAnswer.Undo();
			}
		}

		private void toolRedo_Activate(object sender, System.EventArgs e)
		{
			if(richAnswer.CanRedo)
			{
				richAnswer.Redo();
			}
		}

		/// <summary>
		/// Cut only runs when something is selected; the copy handler makes the same check through
		/// SelectionLength.
		/// </summary>
		private void toolCut_Activate(object sender, System.EventArgs e)
		{
			if(richAnswer.SelectedText != "")
			{
				richAnswer.Cut();
			}
		}

		private void toolCopy_Activate(object sender, System.EventArgs e)
		{
			if(richAnswer.SelectionLength > 0)
			{
				richAnswer.Copy();
			}
		}

		/// <summary>
		/// Clipboard data with no text format, such as an image alone, leaves the answer unchanged.
		/// </summary>
		private void toolPaste_Activate(object sender, System.EventArgs e)
		{
			if(Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				richAnswer.Paste();
			}
		}

		/// <summary>
		/// The selection's font, which the font buttons and lists start from; a selection over
		/// several fonts has no SelectionFont, and then the answer's own font stands in.
		/// </summary>
		private Font SelectionOrAnswerFont
		{
			get { return richAnswer.SelectionFont ?? richAnswer.Font; }
		}

		/// <summary>
		/// Toggles bold by clearing the bit with &amp; ~ when set, or adding it with | otherwise,
		/// keeping the other style bits: Bold|Italic becomes Italic, and Italic becomes
		/// Bold|Italic. Focus returns the caret to the answer after the toolbar click.
		/// </summary>
		private void toolBold_Activate(object sender, System.EventArgs e)
		{
			Font current = SelectionOrAnswerFont;
			Font newFont;
			
			if(current.Bold)
			{
				newFont = new Font(current, current.Style & ~FontStyle.Bold);
			}
			else
			{
				newFont = new Font(current, current.Style | FontStyle.Bold);
			}
			
			richAnswer.SelectionFont = newFont;
			richAnswer.Focus();
		}

		/// <summary>
		/// Same toggle pattern as bold, applied to the italic bit.
		/// </summary>
		private void toolItalic_Activate(object sender, System.EventArgs e)
		{
			Font current = SelectionOrAnswerFont;
			Font newFont;

			if(current.Italic)
			{
				newFont = new Font(current, current.Style & ~FontStyle.Italic);
			}
			else
			{
				newFont = new Font(current, current.Style | FontStyle.Italic);
			}
			
			richAnswer.SelectionFont = newFont;
			richAnswer.Focus();
		}

		/// <summary>
		/// Same toggle pattern, applied to the underline bit.
		/// </summary>
		private void toolUnderline_Activate(object sender, System.EventArgs e)
		{
			Font current = SelectionOrAnswerFont;
			Font newFont;
			

			if(current.Underline)
			{
				newFont = new Font(current, current.Style & ~FontStyle.Underline);
			}
			else
			{
				newFont = new Font(current, current.Style | FontStyle.Underline);
			}
			
			richAnswer.SelectionFont = newFont;
			richAnswer.Focus();
		}

		/// <summary>
		/// Pressing again on a right-aligned paragraph returns it to left alignment.
		/// </summary>
		private void toolRight_Activate(object sender, System.EventArgs e)
		{
			if (richAnswer.SelectionAlignment == HorizontalAlignment.Right)
				richAnswer.SelectionAlignment = HorizontalAlignment.Left;
			else
				richAnswer.SelectionAlignment = HorizontalAlignment.Right;		
			richAnswer.Focus();
		}

		/// <summary>
		/// Toggles between centred and left in the same way as right alignment.
		/// </summary>
		private void toolCentre_Activate(object sender, System.EventArgs e)
		{
			if (richAnswer.SelectionAlignment == HorizontalAlignment.Center)
				richAnswer.SelectionAlignment = HorizontalAlignment.Left;
			else
				richAnswer.SelectionAlignment = HorizontalAlignment.Center;
			richAnswer.Focus();
		}

		/// <summary>
		/// Sets left alignment outright; pressing it again does not toggle anything.
		/// </summary>
		private void toolLeft_Activate(object sender, System.EventArgs e)
		{
			richAnswer.SelectionAlignment = HorizontalAlignment.Left;
			richAnswer.Focus();
		}

		/// <summary>
		/// Keeps the selection's size and style and swaps only the family named in the list: a
		/// 12-point bold selection stays 12-point bold in the new face.
		/// </summary>
		private void toolFontBox_Click(object sender, System.EventArgs e)
	
		{
			FontStyle currentStyle = SelectionOrAnswerFont.Style;
			float currentSize = SelectionOrAnswerFont.Size;
			richAnswer.SelectionFont = new Font(FontBox.ComboBox.Text, currentSize,
													currentStyle);
			richAnswer.Focus();
		}
		/// <summary>
		/// Keeps family and style and parses the chosen entry as the size, so "14" gives a 14-point
		/// font.
		/// </summary>
		private void toolSizeBox_Click(object sender, System.EventArgs e)
		{
			FontStyle currentStyle = SelectionOrAnswerFont.Style;
			string currentFontFamily = SelectionOrAnswerFont.FontFamily.Name;
			richAnswer.SelectionFont = new Font(currentFontFamily,
				float.Parse(SizeBox.ControlText), currentStyle );
			richAnswer.Focus();
		}

		/// <summary>
		/// Shows the chosen name in the font box, then applies the family at the selection's
		/// current size and style.
		/// </summary>
		private void toolMSSS_Activate(object sender, System.EventArgs e)
		{
			FontStyle currentStyle = SelectionOrAnswerFont.Style;
			float currentSize = SelectionOrAnswerFont.Size;
			FontBox.DefaultText ="Microsoft Sans Serif";
			richAnswer.SelectionFont = new Font("Microsoft Sans Serif", currentSize, currentStyle );
			richAnswer.Focus();
		}

		/// <summary>
		/// Writes the name into the combo's selected text, then applies the family while keeping
		/// size and style.
		/// </summary>
		private void toolTNR_Activate(object sender, System.EventArgs e)
		{
			FontStyle currentStyle = SelectionOrAnswerFont.Style;
			float currentSize = SelectionOrAnswerFont.Size;
			FontBox.ComboBox.SelectedText ="Times New Roman";
			richAnswer.SelectionFont = new Font("Times New Roman", currentSize, currentStyle );
			richAnswer.Focus();
		}

		/// <summary>
		/// Draws each family name in that family at EM_SIZE; a family without a regular style
		/// cannot build a regular Font, so its name is drawn in the fallback family.
		/// </summary>
		private void toolFontBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			FontFamily family = (sender as ComboBox).Items[e.Index] as FontFamily;
			Font font;
			if (family.IsStyleAvailable(FontStyle.Regular))
				font = new Font(family, EM_SIZE);
			else
				font = new Font(DEFAULT_FONT, EM_SIZE);
			e.Graphics.DrawString(family.Name, font, Brushes.Black, e.Bounds);
			font.Dispose();
		}

		/// <summary>
		/// Selects the whole answer, reached from the context menu or Ctrl+A.
		/// </summary>
		private void menuBtnSelAll_Activate(object sender, System.EventArgs e)
		{
		     richAnswer.SelectAll();	
		}

		
	}
}
