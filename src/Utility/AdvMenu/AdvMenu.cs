using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utility.AdvMenu
{
    /// <summary>
    /// Draws a ContextMenu's items in its own colours. An item text's two-digit prefix is the index
    /// of its icon in MenuImages and is not shown; "-" is a separator. A click raises the
    /// AdvMenuClickEvent with this AdvMenu as sender and Text set to the item's text without the
    /// prefix.
    /// </summary>
    public class AdvMenu
    {
        public ImageList MenuImages;
        public Color BarColor = SystemColors.Control;
        public Color BackColor = SystemColors.Menu;
        public Color FrameColor = SystemColors.Highlight;
        public Color SelectionColor = SystemColors.Highlight;
        public string Text = "";

        private const int barWidth = 27;
        private AdvMenuClickEvent clickEvent;

        /// <summary>
        /// Puts an owner-drawn item in place of each item of the menu that is not one yet. The new
        /// items raise only the event handed in here, not the Click handlers of the items they
        /// replace; items replaced by an earlier call are left as they are.
        /// </summary>
        public void UpdateMenu(ContextMenu menu, AdvMenuClickEvent click)
        {
            clickEvent = click;
            replaceItems(menu);
        }

        private void replaceItems(Menu menu)
        {
            for (int i = 0; i < menu.MenuItems.Count; i++)
            {
                MenuItem item = menu.MenuItems[i];
                if (!(item is AdvMenuItem))
                {
                    AdvMenuItem advItem = new AdvMenuItem(this, item.Text);
                    advItem.Enabled = item.Enabled;
                    advItem.MeasureItem += new MeasureItemEventHandler(measureItem);
                    advItem.DrawItem += new DrawItemEventHandler(drawItem);
                    while (item.MenuItems.Count > 0)
                    {
                        MenuItem sub = item.MenuItems[0];
                        item.MenuItems.RemoveAt(0);
                        advItem.MenuItems.Add(sub);
                    }
                    menu.MenuItems.RemoveAt(i);
                    menu.MenuItems.Add(i, advItem);
                    item = advItem;
                }
                replaceItems(item);
            }
        }

        internal void raiseClick(string text)
        {
            Text = text;
            if (clickEvent != null) { clickEvent(this, EventArgs.Empty); }
        }

        /// <summary>
        /// The icon index from the text's two-digit prefix, or -1 where there is none.
        /// </summary>
        internal static int imageIndex(string text)
        {
            if (text.Length > 2 && Char.IsDigit(text[0]) && Char.IsDigit(text[1]))
            {
                return Convert.ToInt32(text.Substring(0, 2));
            }
            return -1;
        }

        internal static string caption(string text)
        {
            return imageIndex(text) < 0 ? text : text.Substring(2);
        }

        private void measureItem(object sender, MeasureItemEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            if (item.Text == "-")
            {
                e.ItemHeight = 5;
                e.ItemWidth = barWidth;
                return;
            }
            e.ItemHeight = 22;
            e.ItemWidth = barWidth + 30 + (int)e.Graphics.MeasureString(caption(item.Text), SystemInformation.MenuFont).Width;
        }

        private void drawItem(object sender, DrawItemEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            Graphics g = e.Graphics;
            Rectangle r = e.Bounds;
            using (SolidBrush back = new SolidBrush(BackColor)) { g.FillRectangle(back, r); }
            using (SolidBrush bar = new SolidBrush(BarColor)) { g.FillRectangle(bar, r.X, r.Y, barWidth, r.Height); }
            if (item.Text == "-")
            {
                using (Pen line = new Pen(BarColor)) { g.DrawLine(line, r.X + barWidth + 4, r.Y + r.Height / 2, r.Right - 4, r.Y + r.Height / 2); }
                return;
            }
            if ((e.State & DrawItemState.Selected) != 0 && item.Enabled)
            {
                Rectangle sel = new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
                using (SolidBrush selection = new SolidBrush(SelectionColor)) { g.FillRectangle(selection, sel); }
                using (Pen frame = new Pen(FrameColor)) { g.DrawRectangle(frame, sel); }
            }
            int index = imageIndex(item.Text);
            if (index >= 0 && MenuImages != null && index < MenuImages.Images.Count)
            {
                MenuImages.Draw(g, r.X + 1, r.Y + 1, index);
            }
            // The text takes the frame colour, which stands out on the bar and the selection alike.
            Color textColor = item.Enabled ? FrameColor : Color.Gray;
            using (SolidBrush text = new SolidBrush(textColor))
            {
                g.DrawString(caption(item.Text), SystemInformation.MenuFont, text, r.X + barWidth + 6, r.Y + 4);
                if (item.MenuItems.Count > 0)
                {
                    g.DrawString(">", SystemInformation.MenuFont, text, r.Right - 14, r.Y + 4);
                }
            }
        }
    }

    /// <summary>
    /// An item whose click goes to its AdvMenu alone.
    /// </summary>
    internal class AdvMenuItem : MenuItem
    {
        private AdvMenu owner;

        public AdvMenuItem(AdvMenu owner, string text) : base(text)
        {
            this.owner = owner;
            OwnerDraw = true;
        }

        protected override void OnClick(EventArgs e)
        {
            owner.raiseClick(AdvMenu.caption(Text));
        }
    }
}
