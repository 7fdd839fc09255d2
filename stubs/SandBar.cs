// Stand-in for the TD.SandBar menu and toolbar library, which no registry serves.
// Built on the Windows Forms ToolStrip family; it holds only the types and members that
// MainForm and NewQuestion use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>Owns the four dock containers of a form and the renderer of their bars.</summary>
	public class SandBarManager
	{
		public Form OwnerForm;
		public ToolBarContainer TopContainer;
		public ToolBarContainer BottomContainer;
		public ToolBarContainer LeftContainer;
		public ToolBarContainer RightContainer;
		public ToolStripRenderer Renderer = new Office2003Renderer();
	}

	/// <summary>Paints bars in an Office 2003 colour scheme.</summary>
	public class Office2003Renderer : ToolStripProfessionalRenderer
	{
		public enum Office2003ColorScheme { Automatic, Olive }

		public Office2003ColorScheme ColorScheme;

		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			if (ColorScheme == Office2003ColorScheme.Olive && !(e.ToolStrip is ToolStripDropDown))
				e.Graphics.Clear(Color.FromArgb(217, 217, 167));
			else
				base.OnRenderToolStripBackground(e);
		}
	}

	/// <summary>A dock area that lays out its bars line by line (DockLine), left to right.</summary>
	public class ToolBarContainer : Panel
	{
		public SandBarManager Manager;

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int y = 0;
			for (int line = 0; line <= 3; line++)
			{
				int x = 0, height = 0;
				foreach (Control c in Controls)
				{
					ToolBar bar = c as ToolBar;
					if (bar == null || bar.DockLine != line || !bar.Visible)
						continue;
					if (Manager != null && bar.Renderer != Manager.Renderer)
						bar.Renderer = Manager.Renderer;
					bar.Location = new Point(x, y);
					if (bar is MenuBar)
						bar.Width = Width - x;
					x += bar.Width;
					height = Math.Max(height, bar.Height);
				}
				y += height;
			}
			if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
				Height = y;
		}
	}

	/// <summary>Anything a ToolBar holds; wraps the ToolStripItem that shows it.</summary>
	public abstract class ToolbarItemBase
	{
		internal readonly ToolStripItem Item;
		private bool beginGroup;

		protected ToolbarItemBase(ToolStripItem item)
		{
			Item = item;
		}

		public bool BeginGroup
		{
			get { return beginGroup; }
			set { beginGroup = value; ToolBar.Separate(Item, value); }
		}

		public string ToolTipText
		{
			get { return Item.ToolTipText; }
			set { Item.ToolTipText = value; }
		}
	}

	/// <summary>A toolbar button; with a BuddyMenu it runs that menu item's Activate.</summary>
	public class ButtonItem : ToolbarItemBase
	{
		public MenuButtonItem BuddyMenu;
		public event EventHandler Activate;

		public ButtonItem() : base(new ToolStripButton())
		{
			Item.DisplayStyle = ToolStripItemDisplayStyle.Image;
			Item.Click += new EventHandler(Item_Click);
		}

		public Icon Icon
		{
			set { Item.Image = value.ToBitmap(); }
		}

		private void Item_Click(object sender, EventArgs e)
		{
			if (BuddyMenu != null)
				BuddyMenu.PerformClick();
			else if (Activate != null)
				Activate(this, e);
		}
	}

	/// <summary>A combo box on a toolbar.</summary>
	public class ComboBoxItem : ToolbarItemBase
	{
		public readonly ItemPadding Padding;

		public ComboBoxItem() : base(new ToolStripComboBox())
		{
			Padding = new ItemPadding(Item);
		}

		public ComboBox ComboBox
		{
			get { return ((ToolStripComboBox)Item).ComboBox; }
		}

		public ComboBox.ObjectCollection Items
		{
			get { return ComboBox.Items; }
		}

		public int ControlWidth
		{
			set { Item.Width = value; }
		}

		public ComboBoxStyle DropDownStyle
		{
			set { ComboBox.DropDownStyle = value; }
		}

		public string ControlText
		{
			get { return ComboBox.Text; }
			set { ComboBox.Text = value; }
		}

		public string DefaultText
		{
			set { ComboBox.Text = value; }
		}
	}

	/// <summary>Space around a toolbar item, each side settable on its own.</summary>
	public class ItemPadding
	{
		private readonly ToolStripItem item;

		internal ItemPadding(ToolStripItem item)
		{
			this.item = item;
		}

		public int Left
		{
			set { Padding p = item.Margin; p.Left = value; item.Margin = p; }
		}

		public int Right
		{
			set { Padding p = item.Margin; p.Right = value; item.Margin = p; }
		}

		public int Top
		{
			set { Padding p = item.Margin; p.Top = value; item.Margin = p; }
		}

		public int Bottom
		{
			set { Padding p = item.Margin; p.Bottom = value; item.Margin = p; }
		}
	}

	/// <summary>A top-level menu of a MenuBar.</summary>
	public class MenuBarItem : ToolbarItemBase
	{
		public readonly MenuItemCollection MenuItems;

		public MenuBarItem() : base(new ToolStripMenuItem())
		{
			MenuItems = new MenuItemCollection((ToolStripMenuItem)Item);
		}

		public string Text
		{
			set { Item.Text = value; }
		}
	}

	/// <summary>A menu whose items show as a control's context menu (see MenuBar.SetSandBarMenu).</summary>
	public class ContextMenuBarItem : MenuBarItem
	{
		public ContextMenuBarItem()
		{
			((ToolStripMenuItem)Item).DropDown = new ContextMenuStrip();
		}

		public bool Visible
		{
			set { Item.Visible = value; }
		}

		internal ContextMenuStrip Menu
		{
			get { return (ContextMenuStrip)((ToolStripMenuItem)Item).DropDown; }
		}
	}

	/// <summary>A menu entry; a click or its Shortcut raises Activate.</summary>
	public class MenuButtonItem : ToolStripMenuItem
	{
		private bool beginGroup;
		public event EventHandler Activate;

		public Icon Icon
		{
			set { Image = value.ToBitmap(); }
		}

		public Shortcut Shortcut
		{
			set { ShortcutKeys = (Keys)value; }
		}

		public bool BeginGroup
		{
			get { return beginGroup; }
			set { beginGroup = value; ToolBar.Separate(this, value); }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (Activate != null)
				Activate(this, e);
		}
	}

	/// <summary>The entries of a menu.</summary>
	public class MenuItemCollection
	{
		private readonly ToolStripMenuItem menu;

		internal MenuItemCollection(ToolStripMenuItem menu)
		{
			this.menu = menu;
		}

		public void AddRange(MenuButtonItem[] range)
		{
			menu.DropDownItems.AddRange(range);
		}
	}

	/// <summary>The buttons of a ToolBar.</summary>
	public class ToolbarItemCollection
	{
		private readonly ToolStrip bar;

		internal ToolbarItemCollection(ToolStrip bar)
		{
			this.bar = bar;
		}

		public void AddRange(ToolbarItemBase[] range)
		{
			foreach (ToolbarItemBase item in range)
				bar.Items.Add(item.Item);
		}
	}

	/// <summary>A toolbar placed by its ToolBarContainer.</summary>
	public class ToolBar : ToolStrip
	{
		public readonly ToolbarItemCollection Buttons;
		public int DockLine;
		public int DockOffset;
		public Guid Guid;
		public bool DrawActionsButton;
		public bool AddRemoveButtonsVisible;

		public ToolBar()
		{
			Buttons = new ToolbarItemCollection(this);
			Dock = DockStyle.None;
		}

		/// <summary>Puts a separator before an item that begins a group.</summary>
		internal static void Separate(ToolStripItem item, bool group)
		{
			ToolStrip owner = item.Owner;
			if (group && owner != null && owner.Items.IndexOf(item) > 0)
				owner.Items.Insert(owner.Items.IndexOf(item), new ToolStripSeparator());
		}
	}

	/// <summary>The menu bar; also gives controls the context menus it holds.</summary>
	public class MenuBar : ToolBar
	{
		public void SetSandBarMenu(Control control, ContextMenuBarItem menu)
		{
			control.ContextMenuStrip = menu.Menu;
		}
	}

	/// <summary>A dockable bar that holds controls.</summary>
	public class ContainerBar : Panel
	{
		public int DockLine;
		public Guid Guid;
	}

	/// <summary>The client area of a ContainerBar.</summary>
	public class ContainerBarClientPanel : Panel
	{
	}
}
