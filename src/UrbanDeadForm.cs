/*
 * Shows a zoomable, draggable map read from two text files: a 10×10 grid of suburb names and a
 * 100×100 grid of block names, with each suburb spanning 10×10 blocks. The view state is a map
 * point (mapX, mapY) held at the window centre plus a scale. Mouse drags, right-button vertical
 * motion, the zoom buttons and the jump box change that state, call RecalculateFont where the
 * scale may change, then Redraw. Redraw renders into an off-screen bitmap and copies it to the
 * window, while Paint only repaints that bitmap. Block labels come from a BlockCache whose bitmap
 * size follows the zoom.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

namespace UrbanDeadMap
{
  public class UrbanDeadForm : Form
  {
    /// <summary>
    /// Side of one suburb cell in map units at scale 1, so the map is 640 units wide and a block, a
    /// tenth of a cell, is 6.4 units.
    /// </summary>
    private const float cellSize = 64.0f;
    /// <summary>
    /// Suburb names indexed [row][column], filled by InitMap.
    /// </summary>
    private string[][] suburb = new String[10][];
    /// <summary>
    /// Block names indexed [row][column]; this same array object is handed to BlockCache, which
    /// reads its rows for labels.
    /// </summary>
    private string[][] blocks = new String[100][];
    /// <summary>
    /// Map point drawn at the window centre, in map units; 320,320 is the middle of the map.
    /// </summary>
    private float mapX, mapY;
    /// <summary>
    /// Scale the text buffers were last built for; starting at 0 makes the first RecalculateFont
    /// build them.
    /// </summary>
    private float oldZoom = 0.0f;
    /// <summary>
    /// Screen pixels per map unit; mouse and button zoom clamp it to 0.25..400, the jump box sets 5
    /// or 16.
    /// </summary>
    private float mapScale;
    /// <summary>
    /// Off-screen image of the client area; Redraw paints here and Paint copies it.
    /// </summary>
    private Bitmap backBuff;
    /// <summary>
    /// Scratch bitmap where each suburb name is drawn before being copied onto backBuff.
    /// </summary>
    private Bitmap textBuffer;
    private Bitmap textBuffer2;
    private Font textFont;
    private Font textFont2;
    private Graphics gTxt;
    private Graphics gTxt2;
    private BlockCache blockCache;
    private StringFormat sf;
    private int lastX = 0; // используется для дрэга и зума
    private int lastY = 0; // используется для дрэга и зума
    private bool isDrag = false; // флажок для перетаскивания
    private bool isZoom = false; // флажок для зуммирования

		private System.ComponentModel.IContainer components = null;

    public UrbanDeadForm()
    {
      mapX = 320;
      mapY = 320;
      mapScale = 1;
      // A missing file or too few rows throws here, before the form is built.
      InitMap();
      // Must exist before InitDrawingObjects, because RecalculateFont calls blockCache.setRes
      // without a null check.
      blockCache = new BlockCache(blocks, 1);
      InitDrawingObjects();
      InitializeComponent();
    }

	private void InitMap()
	{
		// A blank line (double CRLF) separates rows and a single CRLF separates names within a
		// row, so text with LF-only line ends does not split this way.
		string suburbs = File.ReadAllText("suburb.txt");
		string[] rows = suburbs.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.None);
			for (int i = 0; i < 10; i++)
				suburb[i] = rows[i].Split(new string[] { "\r\n" }, StringSplitOptions.None);
		
		string blocksStr = File.ReadAllText("map.txt");
		rows = blocksStr.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.None);
		// Each row needs at least 100 names, since DrawBlocks and the jump search read indexes up
		// to 99.
		for (int i = 0; i < 100; i++)
			blocks[i] = rows[i].Split(new string[] { "\r\n" }, StringSplitOptions.None);
	}

    private void UrbanDeadForm_Load(object sender, EventArgs e)
    {
      // Sized to the client area at load; later resizes replace it in the ClientSizeChanged
      // handler.
      backBuff = new Bitmap(ClientSize.Width, ClientSize.Height);
      Redraw();
      this.Invalidate();
    }

    private void UrbanDeadForm_Paint(object sender, PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      // Only blits the last rendered frame, so invalidation never re-renders the map.
      g.DrawImage(backBuff, 0, 0);
    }

    private void UrbanDeadForm_ClientSizeChanged(object sender, EventArgs e)
    {
      // A minimized window reports a zero size and a Bitmap cannot have a zero dimension, so the
      // old buffer is kept.
      if (ClientSize.Width == 0 || ClientSize.Height == 0) return;
      backBuff?.Dispose();
      backBuff = new Bitmap(ClientSize.Width, ClientSize.Height);
      Redraw();
    }

    //+-------------------------------------------------------------+
    private void InitDrawingObjects()
    {
      // Centres text both ways in the layout rectangle, so each suburb name sits in the middle of
      // textBuffer.
      sf = new StringFormat();
      sf.Alignment = StringAlignment.Center;
      sf.LineAlignment = StringAlignment.Center;

      RecalculateFont();

    }

    private void RecalculateFont()
    {
      // Rebuilds only when the scale differs from the one the buffers were built for.
      if (mapScale != oldZoom)
      {
        // The old buffers are released first, each Graphics before its bitmap.
        gTxt?.Dispose();
        textBuffer?.Dispose();
        textFont?.Dispose();
        gTxt2?.Dispose();
        textBuffer2?.Dispose();
        textFont2?.Dispose();
        // The suburb buffer is one cell wide on screen, capped at 512 px; e.g. scale 2 gives
        // floor(64×2)=128 px and a 128/12 ≈ 10.7-point font, while scale 10 gives 640, capped to
        // 512.
        int resolution = (int)Math.Floor(cellSize * mapScale);
        resolution = Math.Max(1, Math.Min(512, resolution));
        textBuffer = new Bitmap(resolution, resolution);
        textFont = new Font(FontFamily.GenericSansSerif, resolution / 12.0f);
        gTxt = Graphics.FromImage(textBuffer);
        gTxt.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

        // The block buffer is a tenth of that, one block wide; at scale 5 it is 32 px.
        int resolution2 = (int)Math.Floor(cellSize * mapScale / 10);
        resolution2 = Math.Max(1, Math.Min(512, resolution2));
        textBuffer2 = new Bitmap(resolution2, resolution2);
        textFont2 = new Font(FontFamily.GenericSansSerif, resolution2 / 12.0f);
        gTxt2 = Graphics.FromImage(textBuffer2);
        gTxt2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        // Cached block labels depend on resolution2 and the block alpha, so the cache is reset
        // whenever the scale changes.
        blockCache.setRes(resolution2, getBlocksAlpha());

        oldZoom = mapScale;
      }
    }

	//Возвращает прозрачность suburb в зависимости от текущего зума
    private int getSuburbAlpha()
    {
      int alpha;
      if (mapScale >= 4)
      {
        if (mapScale <= 5)
        {
          // Between scales 4 and 5 the suburb layer fades linearly from 255 to 63; e.g. scale 4.5
          // gives 255 - 96 = 159.
          alpha = 255 - (int)((mapScale - 4) * 192);
        }
        else
        {
          alpha = 64;
        }
      }
      else
      {
        alpha = 255;
      }
      return alpha;
    }

	//Возвращает прозрачность blocks в зависимости от текущего зума
    private int getBlocksAlpha()
    {
      int alpha;
      if (mapScale >= 4)
      {
        if (mapScale <= 5)
        {
          // Blocks fade in over the same range, 0 at scale 4 to 255 at scale 5; e.g. scale 4.5
          // gives 127. Below 4 the value is 255, but Redraw draws no blocks there.
          alpha = (int)((mapScale - 4) * 255);
        }
        else
        {
          alpha = 255;
        }
      }
      else
      {
        alpha = 255;
      }
      return alpha;
    }

	private void DrawBlocks(Graphics g, int alpha)
    {
      // All fills and the grid pen share one alpha, so the block layer fades as a whole.
      Brush blockBrush = new SolidBrush(Color.FromArgb(alpha, Color.Black));
      Brush fireBrush = new SolidBrush(Color.FromArgb(alpha, 128, 128, 255));
      Brush policeBrush = new SolidBrush(Color.FromArgb(alpha, 255, 128, 128));
      Brush mallBrush = new SolidBrush(Color.FromArgb(alpha, 192, 192, 192));
      Brush hospitalBrush = new SolidBrush(Color.FromArgb(alpha, Color.Pink));
      Brush armouryBrush = new SolidBrush(Color.FromArgb(alpha, 90, 124, 0));
      Brush zooBrush = new SolidBrush(Color.FromArgb(alpha, 160, 120, 0));
      Pen blockPen = new Pen(blockBrush);

      //+-------------------------------+

      RectangleF actualBlock = new RectangleF();
      PointF pointLocation = new PointF();
      //+-------------------------------+
      int resolution2 = textBuffer2.Width;
      //+-------------------------------+
      float width = (cellSize * mapScale) / 10;
      float height = (cellSize * mapScale) / 10;
      float originScreenX = ClientSize.Width / 2.0f - mapX * mapScale;
      float originScreenY = ClientSize.Height / 2.0f - mapY * mapScale;

        // i is the column and j the row, so names are read as blocks[j][i].
        for (int i = 0; i < 100; i++)
		{
			for (int j = 0; j < 100; j++)
			{
				pointLocation.X = i * width + originScreenX;
				pointLocation.Y = j * height+ originScreenY;
				actualBlock.Location = pointLocation;
				actualBlock.Width = width;
				actualBlock.Height = height;

				// Off-screen blocks are skipped, which also keeps their labels out of use so
				// clearUnused frees them.
				if (!actualBlock.IntersectsWith(ClientRectangle))
				{
					continue;
				}

        //+===========================================================+
        if (blocks[j][i].Contains("Police"))
        {
          // The type checks run in this order and the first match wins, so a name holding both
          // "Police" and "Fire" gets the police colour; a name matching none gets no fill.
          g.FillRectangle(policeBrush, actualBlock.Left, actualBlock.Top, actualBlock.Width, actualBlock.Height);
        }
        else if (blocks[j][i].Contains("Fire"))
        {
          g.FillRectangle(fireBrush, actualBlock.Left, actualBlock.Top, actualBlock.Width, actualBlock.Height);
        }
			else if (blocks[j][i].Contains("Hospital"))
        {
          g.FillRectangle(hospitalBrush, actualBlock.Left, actualBlock.Top, actualBlock.Width, actualBlock.Height);
        }
        else if (blocks[j][i].IndexOf("Mall") == (blocks[j][i].Length - 4))
        {
          // The test above compares the index of the first "Mall" with Length - 4, so a name
          // ending in "Mall" matches only when that is its first occurrence.
          g.FillRectangle(mallBrush, actualBlock.Left, actualBlock.Top, actualBlock.Width, actualBlock.Height);
        }
        else if (blocks[j][i].Contains("Armoury"))
        {
          g.FillRectangle(armouryBrush, actualBlock.Left, actualBlock.Top, actualBlock.Width, actualBlock.Height);
        }
        else if (blocks[j][i].Contains("Zoo"))
        {
          g.FillRectangle(zooBrush, actualBlock.Left, actualBlock.Top, actualBlock.Width, actualBlock.Height);
        }
        // Centres the cached label on the block: 3.2 map units is half a block, scaled to pixels,
        // minus half the label bitmap.
        g.DrawImageUnscaled(blockCache.getBlock(i, j), (int)(actualBlock.Left + 3.2f * mapScale - resolution2 / 2), (int)(actualBlock.Top + 3.2f * mapScale - resolution2 / 2));
        g.DrawRectangle(blockPen, actualBlock.Left, actualBlock.Top, actualBlock.Width, actualBlock.Height);
			}
		}
      // Runs after the frame, so labels not requested in this frame are freed and the rest are
      // marked unused for the next one.
      blockCache.clearUnused();
      blockPen.Dispose();
      blockBrush.Dispose();
      fireBrush.Dispose();
      policeBrush.Dispose();
      mallBrush.Dispose();
      hospitalBrush.Dispose();
      armouryBrush.Dispose();
      zooBrush.Dispose();
    }

    private void Redraw()
    {
      // Each frame starts from a buffer cleared to the form colour.
      Graphics g = Graphics.FromImage(backBuff);
      g.SmoothingMode = SmoothingMode.HighSpeed;
      g.Clear(BackColor);

      //+-------------------------------+-------------------------------+
      // Вычисляется прозрачность для блоков и suburb
      int blocksAlpha, suburbAlpha;
      // Same values as getSuburbAlpha and getBlocksAlpha, computed inline.
      if (mapScale >= 4)
      {
        if (mapScale <= 5)
        {
          suburbAlpha = 255 - (int)((mapScale - 4) * 192);
          blocksAlpha = (int)((mapScale - 4) * 255);
        }
        else
        {
          suburbAlpha = 64;
          blocksAlpha = 255;
        }
      }
      else
      {
        suburbAlpha = 255;
        blocksAlpha = 255;
      }

      //+-------------------------------+-------------------------------+

	  //Brushes и Quills для рисования suburb
      Brush suburbBrush = new SolidBrush(Color.FromArgb(suburbAlpha, Color.Black));
      Pen suburbQuill;

      //На зуме не больше 5 suburb становится с толщиной в 1 пиксел
      if (mapScale <= 5)
      {
        suburbQuill = new Pen(suburbBrush);
      }
      else
      {
      //На зуме больше 5 suburb становится с толщиной в 5 пикселей
        suburbQuill = new Pen(suburbBrush, 5);
      }

      //+-------------------------------+-------------------------------+

      RectangleF actualCell = new RectangleF();
      PointF cellLocation = new PointF();

      //+-------------------------------+-------------------------------+
      float width = cellSize * mapScale;
      float height = cellSize * mapScale;
      float originScreenX = ClientSize.Width / 2.0f - mapX * mapScale;
      float originScreenY = ClientSize.Height / 2.0f - mapY * mapScale;

      // Мы ставим textBuffer, потому что он буферизированный и у всех suburb будет одно изображение
      int resolution = textBuffer.Width;
      RectangleF rectangle = new RectangleF(0, 0, resolution, resolution);
      // Здесь мы рисуем блоки (буферизированные объекты)
      if (mapScale >= 4)
      {
        // Blocks are drawn first so the suburb grid and names sit on top of them.
        DrawBlocks(g, blocksAlpha);
      }
      // Здесь мы рисуем suburb
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 10; j++)
			{
				cellLocation.X = i * width + originScreenX;
				cellLocation.Y = j * height + originScreenY;
				actualCell.Location = cellLocation;
				actualCell.Width = width;
				actualCell.Height = height;

				if (!actualCell.IntersectsWith(ClientRectangle))
				{
					continue;//Don't draw the cell because we don't need to!!!
				}

				// One text buffer serves every cell, so it is cleared before each name.
				gTxt.Clear(Color.Transparent);

				gTxt.DrawString(suburb[j][i],
				textFont, suburbBrush, rectangle, sf);
				// Centres the label on the cell, 32 map units being half a cell; when the cell is
				// wider than 512 px the capped buffer stays centred.
				g.DrawImageUnscaled(textBuffer, (int)(actualCell.Left + 32 * mapScale - resolution / 2), (int)(actualCell.Top + 32 * mapScale - resolution / 2));
				g.DrawRectangle(suburbQuill, actualCell.Left, actualCell.Top, actualCell.Width, actualCell.Height);
			}
		}
      //We are done with all the clients now.
      suburbQuill.Dispose();
      suburbBrush.Dispose();
      g.Dispose();
      // Copies straight to the window so the frame shows without waiting for Paint; SourceCopy
      // replaces pixels instead of blending.
      using (Graphics realg = CreateGraphics())
      {
        realg.CompositingMode = CompositingMode.SourceCopy;
        realg.DrawImageUnscaled(backBuff, 0, 0);
      }
    }

    private void UrbanDeadForm_MouseMove(object sender, MouseEventArgs e)
    {
      //Drag and/or zoom
      if (isDrag)
      {
        // Dividing by the scale turns pixels into map units; at scale 2 a 10 px drag to the right
        // lowers mapX by 5, so the map follows the cursor.
        mapX -= (e.X - lastX) / mapScale;
        mapY -= (e.Y - lastY) / mapScale;
        Redraw(); //Reset all the view
      }
      else if (isZoom)
      {
        // Each pixel of vertical motion scales by 1.01: 10 px down gives about ×1.105, 10 px up
        // about ×0.905. Zoom is about the window centre, since mapX,mapY stay fixed.
        mapScale *= (float)Math.Pow(1.01, e.Y - lastY);
        mapScale = Math.Min(Math.Max(0.25f, mapScale), 400);
        RecalculateFont();
        Redraw(); //Reset all the view
      }

      // Updated on every move, even with no button held, so the first drag step is measured from
      // the last seen position.
      lastX = e.X;
      lastY = e.Y;
    }

    private void UrbanDeadForm_MouseUp(object sender, MouseEventArgs e)
    {
      // Each button clears only its own mode, so both can be active at once; drag takes priority
      // in MouseMove.
      if (e.Button == MouseButtons.Left)
      {
        isDrag = false;
      }

      if (e.Button == MouseButtons.Right)
      {
        isZoom = false;
      }
    }

    private void UrbanDeadForm_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        isDrag = true;
      }

      if (e.Button == MouseButtons.Right)
      {
        isZoom = true;
      }
    }

	// Перепрыгивание к определенному suburb или блоку
    private void jumpToBox_TextChanged(object sender, EventArgs e)
    {
      for (int i = 0; i < 10; i++)
      {
        for (int j = 0; j < 10; j++)
        {
          // Suburbs are searched first, row by row, by case-insensitive prefix; an empty box
          // matches the first suburb at once.
          if (suburb[i][j].ToLower().StartsWith(jumpToBox.Text.ToLower()))
          {
            // Centre of the cell, with j as the column: column 2, row 1 gives mapX 160, mapY 96,
            // at scale 5 where blocks are fully opaque.
            mapX = j * cellSize + 32;
            mapY = i * cellSize + 32;
            mapScale = 5;
            RecalculateFont();
            Redraw();
            return;
          }
        }
      }
      {
        for (int i = 0; i < 100; i++)
        {
          for (int j = 0; j < 100; j++)
          {
            // Blocks are searched only if no suburb matched, again by case-insensitive prefix,
            // here using the current culture.
            if (blocks[i][j].StartsWith(jumpToBox.Text, true, null))
            {
              // Centre of the block in map units; e.g. row 10, column 25 gives mapX 163.2, mapY
              // 67.2.
              mapX = j * cellSize / 10 + 3.2f;
              mapY = i * cellSize / 10 + 3.2f;
              mapScale = 16;
              RecalculateFont();
              Redraw();
              return;
            }
          }
        }
      }
    }

	// Зум-ин
    private void cmdZoomIn_Click(object sender, EventArgs e)
    {
      // Each click multiplies the scale by 1.5 within the same 0.25..400 range as mouse zoom.
      mapScale *= 1.5f;
      mapScale = Math.Min(Math.Max(0.25f, mapScale), 400);
      RecalculateFont();
      Redraw();
    }

	// Зум-аут
    private void cmdZoomOut_Click(object sender, EventArgs e)
    {
      // Divides by 1.5, the inverse of a zoom-in click, with the same clamp.
      mapScale /= 1.5f;
      mapScale = Math.Min(Math.Max(0.25f, mapScale), 400);
      RecalculateFont();
      Redraw();
    }
    #region Junk code from WinDesigner

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private ToolStrip toolStrip;
    private ToolStripButton cmdZoomIn;
    private ToolStripButton cmdZoomOut;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripLabel toolStripLabel1;
    private ToolStripTextBox jumpToBox;

    #region Windows Form Designer generated code

    /// <summary>
    /// Builds the toolbar and wires the mouse, paint, resize and load handlers; ClientSize is set
    /// before ClientSizeChanged is attached.
    /// </summary>
    private void InitializeComponent()
    {
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.cmdZoomIn = new System.Windows.Forms.ToolStripButton();
      this.cmdZoomOut = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.jumpToBox = new System.Windows.Forms.ToolStripTextBox();
      this.toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip
      // 
      this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdZoomOut,
            this.cmdZoomIn,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.jumpToBox});
      this.toolStrip.Location = new System.Drawing.Point(0, 0);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Size = new System.Drawing.Size(683, 25);
      this.toolStrip.TabIndex = 0;
      this.toolStrip.Text = "toolStrip1";
      // 
      // cmdZoomIn
      // 
      this.cmdZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.cmdZoomIn.Image = global::UrbanDeadMap.Properties.Resources.zoomin;
      this.cmdZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.cmdZoomIn.Name = "cmdZoomIn";
      this.cmdZoomIn.Size = new System.Drawing.Size(23, 22);
      this.cmdZoomIn.Text = "Zoom In";
      this.cmdZoomIn.Click += new System.EventHandler(this.cmdZoomIn_Click);
      // 
      // cmdZoomOut
      // 
      this.cmdZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.cmdZoomOut.Image = global::UrbanDeadMap.Properties.Resources.zoomout;
      this.cmdZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.cmdZoomOut.Name = "cmdZoomOut";
      this.cmdZoomOut.Size = new System.Drawing.Size(23, 22);
      this.cmdZoomOut.Text = "Zoom Out";
      this.cmdZoomOut.Click += new System.EventHandler(this.cmdZoomOut_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.Name = "toolStripLabel1";
      this.toolStripLabel1.Size = new System.Drawing.Size(51, 22);
      this.toolStripLabel1.Text = "Jump To:";
      // 
      // jumpToBox
      // 
      this.jumpToBox.Name = "jumpToBox";
      this.jumpToBox.Size = new System.Drawing.Size(160, 25);
      this.jumpToBox.TextBox.MinimumSize = new System.Drawing.Size(160, 0);
      this.jumpToBox.TextChanged += new System.EventHandler(this.jumpToBox_TextChanged);
      // 
      // UrbanDeadForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(683, 592);
      this.Controls.Add(this.toolStrip);
      this.Name = "UrbanDeadForm";
      this.Text = "UrbanDead Map";
      this.ClientSizeChanged += new System.EventHandler(this.UrbanDeadForm_ClientSizeChanged);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.UrbanDeadForm_Paint);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UrbanDeadForm_MouseUp);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UrbanDeadForm_MouseMove);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UrbanDeadForm_MouseDown);
      this.Load += new System.EventHandler(this.UrbanDeadForm_Load);
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    #endregion
  }
}
