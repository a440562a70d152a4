/*
 * Builds and drives a scrollable on-screen list menu with a title bar, item rows and a description
 * panel, using the game's UI drawing types. Callers add items, then each frame call ProcessKey to
 * move the highlight with the frontend up/down controls and Draw to render the menu. The selected
 * row is `_activeItem` modulo the item count, and `_minItem`/`_maxItem` bound the rows shown once
 * the list is long. Each row is a UiMenuItem that owns its rectangle and text and recolours them
 * when selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GTA;
using GTA.Math;
using GTA.Native;
using Font = GTA.Font;
using Xml = System.Xml.XmlDocument;

public class UiMenu
{
	private UIContainer _mainMenu;
	private UIText _currentDescription;
	private List<UiMenuItem> _menuItems = new List<UiMenuItem>();
	/// <summary>
	/// Only the remainder modulo the item count is used as the selected index.
	/// </summary>
	private int _activeItem = 1000;
	private bool _visible;
	/// <summary>
	/// Half-open range of row indices drawn when the list has at least MaxItemsOnScreen items.
	/// </summary>
	private int _maxItem = MaxItemsOnScreen;
	private int _minItem;
	private const int MaxItemsOnScreen = 10;
	private System.Windows.Forms.Keys _menuUp;
	private System.Windows.Forms.Keys _menuDown;

	/// <summary>
	/// `_currentDescription` is kept so Draw and ProcessKey can swap its caption for the selected
	/// item's description.
	/// </summary>
	public UiMenu(string title)
	{
		_mainMenu = new UIContainer(new Point(100, 50), new Size(700, 500), Color.FromArgb(0, 0, 0, 0));
		_mainMenu.Items.Add(new UIRectangle(new Point(0, 0), new Size(1100, 90), Color.DodgerBlue));
		_mainMenu.Items.Add(new UIText(title, new Point(540, 16), 1.4f, Color.WhiteSmoke, Font.HouseScript, true));
		_mainMenu.Items.Add(new UIRectangle(new Point(0, 540), new Size(1100, 100), Color.FromArgb(200, 0, 0, 0)));
		_mainMenu.Items.Add(new UIText("Description", new Point(6, 540), 1.2f, Color.WhiteSmoke, Font.HouseScript, false));
		_mainMenu.Items.Add(
			_currentDescription =
				new UIText("Use Numpad 8 and Numpad\n2 to navigate the menu,\nand Numpad 5 to select a\njob.",
					new Point(6, 580), 0.6f, Color.WhiteSmoke, Font.HouseScript, false));


	}

	public void AddItem(string name, string description)
	{
		// Each row sits 45 units below the previous one, based on its index at the time it is
		// added.
		_menuItems.Add(new UiMenuItem(name, _menuItems.Count * 45, description));
		// set selected item to default to the top then reset visible items
		_activeItem = 1000 - 1000 % _menuItems.Count;
		_minItem = 0;
		_maxItem = MaxItemsOnScreen;
	}
	public void Clear()
	{
		// The selection counter and the scroll window stay unchanged until the next AddItem resets
		// them.
		_menuItems.Clear();
	}
	public void Draw()
	{
		if (_visible)
		{
			// Control 27 is disabled on input groups 0–2 on every visible frame and enabled again
			// in the hidden branch, so Draw must run each frame.
			Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, 27, true);
			Function.Call(Hash.DISABLE_CONTROL_ACTION, 1, 27, true);
			Function.Call(Hash.DISABLE_CONTROL_ACTION, 2, 27, true);
			// Needs at least one item, since an empty list makes the modulo divide by zero.
			_menuItems[_activeItem % _menuItems.Count].Selected = true;
			_currentDescription.Caption = _menuItems[_activeItem % _menuItems.Count].Description;
			_mainMenu.Draw();
			// Short lists draw rows at the positions set in AddItem. Longer lists draw only the
			// window, moved up so the first visible row takes the top slot.
			if (_menuItems.Count < MaxItemsOnScreen)
			{
				foreach (UiMenuItem item in _menuItems)
				{
					item.Draw();
				}
			}
			else
			{
				var c = 0;
				for (var i = _minItem; i < _maxItem; i++)
				{
					UiMenuItem item = _menuItems[i];
					item.Position(c * 45);
					item.Draw();
					c++;
				}
			}
		}
		else
		{
			Function.Call(Hash.ENABLE_CONTROL_ACTION, 0, 27, true);
			Function.Call(Hash.ENABLE_CONTROL_ACTION, 1, 27, true);
			Function.Call(Hash.ENABLE_CONTROL_ACTION, 2, 27, true);
		}
	}
	bool IsControlJustPressed(Control control)
	{
		return Game.IsControlJustPressed(0, control) || Game.IsControlJustPressed(1, control) || Game.IsControlJustPressed(2, control);
	}
		public void ProcessKey()
	{
		if (IsControlJustPressed(Control.FrontendUp))
		{
			// No wrap at the top. When the highlight sits on the window's first row, the window
			// shifts up one row as the selection moves.
			if (_activeItem != 0 && _activeItem % _menuItems.Count != 0)
			{
				if (_activeItem % _menuItems.Count <= _minItem)
				{
					_minItem--;
					_maxItem--;
					_menuItems[_activeItem % _menuItems.Count].Selected = false;
					_activeItem--;
					_menuItems[_activeItem % _menuItems.Count].Selected = true;
					_currentDescription.Caption = _menuItems[_activeItem % _menuItems.Count].Description;
				}
				else
				{
					_menuItems[_activeItem % _menuItems.Count].Selected = false;
					_activeItem--;
					_menuItems[_activeItem % _menuItems.Count].Selected = true;
					_currentDescription.Caption = _menuItems[_activeItem % _menuItems.Count].Description;
				}
				return;
			}
		}
		if (IsControlJustPressed(Control.FrontendDown))
		{
			// No wrap at the bottom. With 12 items and window 0..10, pressing down at index 9
			// (equal to `_maxItem - 1`) gives window 1..11 and index 10.
			if (_activeItem != _menuItems.Count - 1 && _activeItem % _menuItems.Count != _menuItems.Count - 1)
			{
				if (_activeItem % _menuItems.Count >= _maxItem - 1)
				{
					_minItem++;
					_maxItem++;
					_menuItems[_activeItem % _menuItems.Count].Selected = false;
					_activeItem++;
					_menuItems[_activeItem % _menuItems.Count].Selected = true;
					_currentDescription.Caption = _menuItems[_activeItem % _menuItems.Count].Description;
				}
				else
				{
					_menuItems[_activeItem % _menuItems.Count].Selected = false;
					_activeItem++;
					_menuItems[_activeItem % _menuItems.Count].Selected = true;
					_currentDescription.Caption = _menuItems[_activeItem % _menuItems.Count].Description;
				}
			}
		}
	}

	public System.Windows.Forms.Keys SetMenuUp { set { _menuUp = value; } }

	public System.Windows.Forms.Keys SetMenuDown { set { _menuDown = value; } }

	public bool Visible { get { return _visible; } set { _visible = value; } }

	public int CurrentSelection { get { return _activeItem % _menuItems.Count; } }

	public int Size { get { return _menuItems.Count; } }
}

class UiMenuItem
{
	private readonly UIRectangle _rectangle;
	private readonly UIText _text;
	private bool _selected;
	private string _description;

	public UiMenuItem(string text, int y, string description)
	{
		// Row background and text are offset 140 and 150 below the row's y value.
		_rectangle = new UIRectangle(new Point(100, y + 140), new Size(1100, 45), Color.FromArgb(120, 0, 0, 0));
		_text = new UIText(text, new Point(110, y + 150), 0.5f, Color.WhiteSmoke, Font.ChaletLondon, false);
		_description = ParseDescription(description);
	}

	private static string ParseDescription(string description)
	{
		// Turns literal two-character "\n" sequences into real line breaks.
		return description.Replace(@"\n", "\n");
	}

	public bool Selected
	{
		get{return _selected;}
		set
		{
			_selected = value;
			_rectangle.Color = (value == true) ? Color.FromArgb(120, 255, 255, 255) : Color.FromArgb(120, 0, 0, 0);
			_text.Color = (value == true) ? Color.Black : Color.WhiteSmoke;
		}
	}

	public void Position(int y)
	{
		// Draw uses this for scrolled lists, with the same offsets as the constructor.
		_rectangle.Position = new Point(100, y + 140);
		_text.Position = new Point(110, y + 150);
	}

	public string Description
	{
		get { return _description; }
		set { _description = ParseDescription(value); }
	}

	public void Draw()
	{
		_rectangle.Draw();
		_text.Draw();
	}
}
