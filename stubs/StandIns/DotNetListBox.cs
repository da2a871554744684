// Stand-in for the DotNetRemoting.DotNetListBox control (outside code that is not to be had here):
// a list whose entries each show an icon from an ImageList and a text.
using System.Drawing;
using System.Windows.Forms;

namespace DotNetRemoting
{
	public class DotNetListBox : ListBox
	{
		/// <summary>One entry: its text and the index of its icon in ImageList.</summary>
		public class Entry
		{
			public string Text;
			public int ImageIndex;
			public Entry(string text, int imageIndex) { Text = text; ImageIndex = imageIndex; }
			public override string ToString() { return Text; }
		}

		public ImageList ImageList;

		public DotNetListBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			ItemHeight = 34;
			HorizontalScrollbar = true;
		}

		public int Count { get { return Items.Count; } }
		public void Clear() { Items.Clear(); }
		public int Add(string text, int imageIndex) { return Items.Add(new Entry(text, imageIndex)); }

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0 || e.Index >= Items.Count)
				return;
			Entry entry = (Entry)Items[e.Index];
			int x = e.Bounds.Left + 2;
			if (ImageList != null && entry.ImageIndex >= 0 && entry.ImageIndex < ImageList.Images.Count)
			{
				ImageList.Draw(e.Graphics, x, e.Bounds.Top + 1, entry.ImageIndex);
				x += ImageList.ImageSize.Width + 4;
			}
			TextRenderer.DrawText(e.Graphics, entry.Text, e.Font, new Point(x, e.Bounds.Top + (e.Bounds.Height - e.Font.Height) / 2), e.ForeColor);
			e.DrawFocusRectangle();
		}
	}
}
