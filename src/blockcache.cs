/*
 * Keeps one rendered label bitmap per block, keyed by column and row, so DrawBlocks need not
 * redraw text each frame. getBlock builds a missing bitmap and marks it used; clearUnused, called
 * once per frame, frees those not requested since its previous call. setRes sets the bitmap size,
 * font and text alpha and empties the cache, because stored bitmaps were drawn for the old
 * settings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace UrbanDeadMap
{
	internal class BlockCache
	{
		/// <summary>
		/// Same array as the form's blocks, read as [row][column].
		/// </summary>
		string[][] _blocks;
		float _textRes;
		RectangleF _textRect;
		Font _textFont;
		Brush _blockBrush;
		StringFormat _sf;

		/* Cache of the blocks */
		Dictionary<Point, Bitmap> _cache = new Dictionary<Point, Bitmap>();

		/* Did we refer to that bitmap? */
		Dictionary<Point, bool> _wasUsed = new Dictionary<Point, bool>();

		/* Constructor */
		public BlockCache(string[][] blockList, float res)
		{
			_sf = new StringFormat();
			_sf.Alignment = StringAlignment.Center;
			_sf.LineAlignment = StringAlignment.Center;

			_blocks = blockList;
			// Starts with 1 px bitmaps and opaque text; the form replaces these through setRes
			// once its scale is known.
			setRes(res, 255);
		}
		public void setRes(float res, int alpha)
		{
			_textRes = res;
			_textRect = new RectangleF(0, 0, _textRes, _textRes);
			_textFont?.Dispose();
			_blockBrush?.Dispose();
			_textFont = new Font(FontFamily.GenericSansSerif, _textRes / 12.0f);
			_blockBrush = new SolidBrush(Color.FromArgb(alpha, Color.Black));

			// Every stored bitmap was drawn at the old size, so all are disposed and both
			// dictionaries emptied.
			foreach (Bitmap bitmap in _cache.Values)
				bitmap.Dispose();
			_cache.Clear();
			_wasUsed.Clear();
		}

		private Bitmap makeBitmap(Point p)
		{

			Bitmap text = new Bitmap((int)_textRes, (int)_textRes);
			using (Graphics gTxt = Graphics.FromImage(text))
			{
				gTxt.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				// The label is the block name with its [row, column] on a second line, centred in
				// a square bitmap of the current resolution.
				gTxt.DrawString(_blocks[p.Y][p.X] +
					"\n[" + p.Y.ToString() +
					", " + p.X.ToString() + "]",
					_textFont, _blockBrush, _textRect, _sf);
			}
			return text;
		}

		public Bitmap getBlock(int x, int y)
		{
			// Point.X is the column and Point.Y the row, matching makeBitmap's lookup.
			Point p = new Point(x, y);
			
			/* Just to make sure */
			if (!_cache.ContainsKey(p))
			{
				/* Create it */
				_cache.Add(p, makeBitmap(p));
			}

			/* Yup, it was used here */
			_wasUsed[p] = true;

			/* And return it */
			return _cache[p];
		}

		public void clearUnused()
		{
			/* We iterate a copy of it to avoid icky situations */
			Dictionary<Point, bool> copy = 
				new Dictionary<Point, bool>(_wasUsed);

			// Iterates a copy because entries are removed from the dictionaries inside the loop.
			foreach(KeyValuePair<Point, bool> entry in copy)
			{
				// Entries not requested since the last call are freed; the rest are reset, so they
				// must be requested again before the next call to survive.
				if (entry.Value == false)
				{
					_cache[entry.Key].Dispose();
					_cache.Remove(entry.Key);
					_wasUsed.Remove(entry.Key);
				}
				else
				{
					/* Not anymore! */
					_wasUsed[entry.Key] = false;
				}
			}
		}
	}
}
