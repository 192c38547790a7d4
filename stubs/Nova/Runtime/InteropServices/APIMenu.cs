// Stand-in for the Win32 menu calls of the Nova runtime library (GetSystemMenu, AppendMenu,
// ModifyMenu on a window's system menu). There is no Win32 menu here: each window's system menu is
// kept as a list of items (the standard seven first) that the calls change.
using System;
using System.Collections.Generic;

namespace Nova.Runtime.InteropServices
{
    public static class APIMenu
    {
        #region 菜单标志

        [Flags]
        public enum MenuFlags
        {
            MF_ENABLED = 0x0000,
            MF_BYCOMMAND = 0x0000,
            MF_BYPOSITION = 0x0400,
            MF_SEPARATOR = 0x0800,
        }

        /// <summary>
        /// One item of a system menu kept here.
        /// </summary>
        private class MenuItem
        {
            public int Flags;
            public int Id;
            public string Text;
        }

        #endregion

        #region 系统菜单

        private static readonly Dictionary<IntPtr, List<MenuItem>> _menus = new Dictionary<IntPtr, List<MenuItem>>();

        /// <summary>
        /// The items of a system menu handle given by <see cref="GetSystemMenu"/>.
        /// </summary>
        private static List<MenuItem> GetMenuItems(IntPtr hMenu)
        {
            List<MenuItem> items;
            return _menus.TryGetValue(hMenu, out items) ? items : null;
        }

        /// <summary>
        /// The system menu of a window (its handle serves as the menu's); with bRevert the menu is
        /// reset to the standard items.
        /// </summary>
        public static IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert)
        {
            if (bRevert || !_menus.ContainsKey(hWnd))
            {
                List<MenuItem> items = new List<MenuItem>();
                string[] texts = { "Restore", "Move", "Size", "Minimize", "Maximize", "", "Close" };
                int[] ids = { 0xF120, 0xF010, 0xF000, 0xF020, 0xF030, 0, 0xF060 };
                for (int i = 0; i < texts.Length; i++)
                {
                    items.Add(new MenuItem
                    {
                        Flags = texts[i].Length == 0 ? (int)MenuFlags.MF_SEPARATOR : (int)MenuFlags.MF_ENABLED,
                        Id = ids[i],
                        Text = texts[i]
                    });
                }
                _menus[hWnd] = items;
            }
            return hWnd;
        }

        /// <summary>
        /// Appends an item (or a separator) to a menu.
        /// </summary>
        public static bool AppendMenu(IntPtr hMenu, int uFlags, int uIDNewItem, string lpNewItem)
        {
            List<MenuItem> items = GetMenuItems(hMenu);
            if (items == null)
                return false;
            items.Add(new MenuItem { Flags = uFlags, Id = uIDNewItem, Text = lpNewItem });
            return true;
        }

        /// <summary>
        /// Changes an item found by position (MF_BYPOSITION) or by command id.
        /// </summary>
        public static bool ModifyMenu(IntPtr hMenu, int uPosition, int uFlags, int uIDNewItem, string lpNewItem)
        {
            List<MenuItem> items = GetMenuItems(hMenu);
            if (items == null)
                return false;
            int index = -1;
            if ((uFlags & (int)MenuFlags.MF_BYPOSITION) != 0)
            {
                index = uPosition;
            }
            else
            {
                index = items.FindIndex(item => item.Id == uPosition);
            }
            if (index < 0 || index >= items.Count)
                return false;
            items[index] = new MenuItem { Flags = uFlags & ~(int)MenuFlags.MF_BYPOSITION, Id = uIDNewItem, Text = lpNewItem };
            return true;
        }

        #endregion
    }
}
